// J72 to J86: document management (a DorsaRix web service on this machine), internal messages,
// portal chat, appointments, reminders, issues, properties, home tiles, the community and business
// directories and newsletter subscriptions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Xunit;

public class PortalDocumentJobs : JobTest
{
    readonly List<string> dorsarixCalls = new List<string>();
    readonly List<string> dorsarixPropertySets = new List<string>();
    string dorsarixUploadReply = "<r success=\"true\" DocumentID=\"D9\"/>";
    string dorsarixPropertySetsReply = "<r success=\"true\"/>";

    /// <summary>A customer who logs in to the portal with an e-mail address.</summary>
    void PortalUser(string email, string password, int nameId, string portalId)
    {
        Sql("insert into sr_portal_user (email_address, password, active_ind, user_type, portal_id, name_id) values (@p0, @p1, 'Y', 'RESIDENT', @p2, @p3)", email, password, portalId, nameId);
        Sql("insert into sr_new_name (name_id, surname, given_names, email_address) values (@p0, 'Brown', 'Jo', @p1)", nameId, email);
    }

    /// <summary>A DorsaRix web service on this machine, named by the DocMgmt settings: user eddie/pw
    /// gets ticket TK42, a search page holds document D7, no uploaded file exists yet, an upload
    /// gets dorsarixUploadReply, an Objective search finds object A9 (Site plan), every other call
    /// succeeds.</summary>
    HttpListener DorsaRix()
    {
        HttpListener http = Serve("127.0.0.1", c =>
        {
            string call = Uri.UnescapeDataString(c.Request.Url.PathAndQuery);
            lock (dorsarixCalls) dorsarixCalls.Add(call);
            if (c.Request.QueryString["xmlpset"] != null) lock (dorsarixCalls) dorsarixPropertySets.Add(c.Request.QueryString["xmlpset"]);
            return c.Request.HttpMethod == "POST" ? dorsarixUploadReply
                : call.Contains("/DocumentExists") ? "<r success=\"false\"/>"
                : call.Contains("/GetPropertySets") ? dorsarixPropertySetsReply
                : call.Contains("/AuthenticateUser") ? (call.Contains("UID=eddie&PWD=pw") ? "<r success=\"true\" ticket=\"TK42\"/>" : "<r success=\"false\"/>")
                : call.Contains("/GetNextSearchPage") ? "<r success=\"true\" LastPage=\"true\"><document DocumentID=\"D7\" Description=\"Fence plan\" Name=\"fence.pdf\"></document></r>"
                : call.Contains("/fetchsearch?") ? "<urn:object idObject=\"A9\"><urn:properties><urn:property name=\"name\"><urn:value>Site plan</urn:value></urn:property></urn:properties></urn:object>"
                : call.Contains("/search?") ? "<urn:searchId>S1</urn:searchId><urn:numresults>1</urn:numresults>"
                : "<r success=\"true\"/>";
        }, out string url);
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'DorsaRix'), ('DocMgmt', 'DorsaRixWSURL', @p0), ('DocMgmt', 'DorsaRixAppURL', 'http://docs/')", url + "ws");
        return http;
    }

    /// <summary>An ECM (CMIS) repository R1 on this machine, named by the DOCMGMT settings: every query
    /// finds customer folder F1, F1 holds folder D1, and D1 holds document 42 (the only document id
    /// it knows: any other is not found), which has an author,
    /// a date, a class and a path, the precis given (by default none) and no registered flag.</summary>
    HttpListener Ecm(string precis = null)
    {
        string doc = "<cmisra:object><cmis:properties>"
            + "<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\"><cmis:value>42</cmis:value></cmis:propertyInteger>"
            + (precis == null ? "" : "<cmis:propertyString propertyDefinitionId=\"cmis:precis\" localName=\"Precis\" displayName=\"cmis:precis\" queryName=\"cmis:precis\"><cmis:value>" + precis + "</cmis:value></cmis:propertyString>")
            + "<cmis:propertyString propertyDefinitionId=\"cmis:author\" localName=\"Author\" displayName=\"cmis:author\" queryName=\"cmis:author\"><cmis:value>Ann Smith</cmis:value></cmis:propertyString>"
            + "<cmis:propertyDateTime propertyDefinitionId=\"cmis:documentDate\" localName=\"DocDate\" displayName=\"cmis:documentDate\" queryName=\"cmis:documentDate\"><cmis:value>2024-03-01</cmis:value></cmis:propertyDateTime>"
            + "<cmis:propertyInteger propertyDefinitionId=\"cmis:classId\" localName=\"cmis:classId\" displayName=\"cmis:classId\" queryName=\"cmis:classId\"><cmis:value>7</cmis:value></cmis:propertyInteger>"
            + "<cmis:propertyString propertyDefinitionId=\"cmis:path\" localName=\"Path\" displayName=\"Path\" queryName=\"cmis:path\"><cmis:value>/555/plan.pdf</cmis:value></cmis:propertyString>"
            + "</cmis:properties></cmisra:object>";
        // ECM calls send the fixed Host docserver.example
        HttpListener http = Serve("*", c =>
        {
            string call = Uri.UnescapeDataString(c.Request.Url.PathAndQuery);
            return call.Contains("servicedoc") ? "<cmis:repositoryId>R1</cmis:repositoryId>"
                : call.Contains("id=document-") && !call.EndsWith("id=document-42") ? NotFound(c)
                : call.Contains("/query/") ? "<cmisra:object><cmis:properties><cmis:propertyString propertyDefinitionId=\"cmis:name\" localName=\"Name\" displayName=\"Name\" queryName=\"cmis:name\"><cmis:value>Brown Jo</cmis:value></cmis:propertyString><cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\"><cmis:value>F1</cmis:value></cmis:propertyId></cmis:properties></cmisra:object>"
                : call.Contains("id=F1") ? "<cmisra:object><cmis:properties><cmis:propertyId propertyDefinitionId=\"cmis:objectId\" localName=\"ObjectId\" displayName=\"Object Id\" queryName=\"cmis:objectId\"><cmis:value>D1</cmis:value></cmis:propertyId></cmis:properties></cmisra:object>"
                : doc;
        }, out string url);
        Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'ECM'), ('DOCMGMT', 'ECMCMISURL', @p0), ('DOCMGMT', 'ECMCMISREPOSITORY', 'R1')", url + "cmis/");
        return http;
    }

    static string NotFound(HttpListenerContext c)
    {
        c.Response.StatusCode = 404;
        return "<message>Object not found</message>";
    }

    [Fact]
    public void J72_edms_login_is_stored_and_document_system_reports_available()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type) values ('ann', 'X')");
        using (DorsaRix())
        {
            Assert.Contains("ws_update_edms_login.ws_status = 0", Run("ws_merit_admin", "ws_update_edms_login", "ann", "secret", "eddie", "pw"));
            Assert.Equal("eddie", Sql("select fld_no_01 from sr_user_display where user_id = 'ann'"));
            string result = Run("ws_traveller", "ws_edms_available", "ann", "secret");
            Assert.Contains("ws_edms_available.ws_message = Dorsarix available", result);
            Assert.Contains("ws_edms_available.dorsarix_ticket = TK42", result);
        }
    }

    [Fact]
    public void J72_refused_edms_login_reports_not_available()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'guess')");
        using (DorsaRix())
        {
            string result = Run("ws_traveller", "ws_edms_available", "ann", "secret");
            Assert.Contains("ws_edms_available.ws_status = -1", result);
            Assert.Contains("ws_edms_available.ws_message = DorsaRix not available for user - connection failed!", result);
        }
    }

    [Fact]
    public void J72_edms_password_with_ampersand_and_plus_reaches_the_document_system_intact()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'p&w+1')");
        string pwd = null;
        using (Serve("127.0.0.1", c => { pwd = pwd ?? c.Request.QueryString["PWD"]; return "<r success=\"true\" ticket=\"TK42\"/>"; }, out string url))
        {
            Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'DorsaRix'), ('DocMgmt', 'DorsaRixWSURL', @p0)", url + "ws");
            Run("ws_traveller", "ws_edms_available", "ann", "secret");
        }
        Assert.Equal("p&w+1", pwd);
    }

    [Fact]
    public void J73_edms_search_lists_the_documents_found()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'pw')");
        using (DorsaRix())
        {
            string result = Run("ws_traveller", "ws_edms_search", "ann", "secret", "fence", "DOCNAME");
            Assert.Contains("doc_dets[1].document_id = D7", result);
            Assert.Contains("doc_dets[1].document_desc = Fence plan", result);
            Assert.Contains("doc_dets[1].document_url = http://docs/inforouter/docs/~DD7", result);
            Assert.Contains(dorsarixCalls, c => c.StartsWith("/ws/Search?AuthenticationTicket=TK42&xmlcriteria=<SEARCH><ITEM NAME=\"DOCUMENTNAME\" VALUE=\"*fence*\">"));
        }
    }

    [Fact]
    public void J73_ecm_search_leaves_the_properties_a_document_lacks_empty()
    {
        Officer("ann", "secret");
        using (Ecm())
        {
            string result = Run("ws_traveller", "ws_edms_search", "ann", "secret", "Jo Brown", "CUSTOMER");
            Assert.Contains("doc_dets[1].document_id = 42", result);
            Assert.Contains("doc_dets[1].document_metadata[2].meta_tag = Description", result);
            Assert.Contains("doc_dets[1].document_metadata[2].meta_data = \n", result);
            Assert.Contains("doc_dets[1].document_metadata[3].meta_data = Ann Smith", result);
            Assert.Contains("doc_dets[1].document_metadata[6].meta_data = 555", result);
            Assert.Contains("doc_dets[1].document_metadata[7].meta_tag = Registered", result);
            Assert.Contains("doc_dets[1].document_metadata[7].meta_data = \n", result);
        }
    }

    [Fact]
    public void J73_ecm_search_lists_a_document_whose_precis_mentions_an_error()
    {
        Officer("ann", "secret");
        using (Ecm("Error in fence plan corrected"))
        {
            string result = Run("ws_traveller", "ws_edms_search", "ann", "secret", "Jo Brown", "CUSTOMER");
            Assert.Contains("doc_dets[1].document_id = 42", result);
            Assert.Contains("doc_dets[1].document_desc = Error in fence plan corrected", result);
        }
    }

    [Fact]
    public void J73_ecm_search_by_document_id_lists_the_document()
    {
        Officer("ann", "secret");
        using (Ecm())
        {
            string result = Run("ws_traveller", "ws_edms_search", "ann", "secret", "42", "DOCID");
            Assert.Contains("doc_dets[1].document_id = 42", result);
            Assert.Contains("doc_dets[1].document_metadata[3].meta_data = Ann Smith", result);
        }
    }

    [Fact]
    public void J73_dataworks_lists_the_requests_of_a_document()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'Dataworks');
              insert into sr_requests (request_id, service_code, request_code, request_time, responsible_code) values (12, 'RD', 'POT', '2024-03-01 09:30:00', 'ANN');
              insert into sr_document_info (doc_link_id, doc_title) values ('D7', 'Fence plan');
              insert into sr_document_info (doc_link_id, doc_title) values ('D8', 'Gate plan');
              insert into sr_document_link (doc_link_id, request_id) values ('D7', 12);");
        string result = Run("ws_traveller", "ws_get_edms_request_list", "ann", "secret", "D7");
        Assert.Contains("ws_get_edms_request_list.ws_status = 0", result);
        Assert.Contains("request_dets[1].request_id = 12", result);
        Assert.Contains("request_dets[1].officer_name = Ann Smith", result);
        Assert.Contains("ws_get_edms_request_list.document_description = Fence plan", result);
        string none = Run("ws_traveller", "ws_get_edms_request_list", "ann", "secret", "D8");
        Assert.Contains("ws_get_edms_request_list.ws_status = -1", none);
        Assert.Contains("ws_get_edms_request_list.ws_message = No Requests found for Document: Gate plan", none);
    }

    [Fact]
    public void J73_dataworks_request_with_no_officer_shows_no_officer()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'Dataworks');
              insert into sr_requests (request_id, service_code, request_code, request_time, responsible_code) values (12, 'RD', 'POT', '2024-03-01 09:30:00', 'ANN');
              insert into sr_requests (request_id, service_code, request_code, request_time) values (13, 'RD', 'POT', '2024-03-02 09:30:00');
              insert into sr_document_info (doc_link_id, doc_title) values ('D7', 'Fence plan');
              insert into sr_document_link (doc_link_id, request_id) values ('D7', 12), ('D7', 13);");
        string result = Run("ws_traveller", "ws_get_edms_request_list", "ann", "secret", "D7");
        Assert.Contains("request_dets[1].officer_name = Ann Smith", result);
        Assert.Contains("request_dets[2].request_id = 13", result);
        Assert.Contains("request_dets[2].officer_name = \n", result);
    }

    [Fact]
    public void J73_dataworks_request_without_address_ids_shows_its_customer_and_location_addresses()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'Dataworks');
              insert into sr_parameters (wb_atype, wb_ltype) values ('CUST', 'LOC');
              insert into sr_requests (request_id, service_code, request_code) values (12, 'RD', 'POT');
              insert into sr_req_addrs (request_id, address_id, address_type) values (12, 100, 'CUST'), (12, 101, 'LOC');
              insert into sr_new_address (address_id, house_number, street_name, type_name, locality_name) values (100, '5', 'High', 'Street', 'Hightown'), (101, '9', 'Low', 'Road', 'Lowtown');
              insert into sr_document_link (doc_link_id, request_id) values ('D7', 12);");
        string result = Run("ws_traveller", "ws_get_edms_request_list", "ann", "secret", "D7");
        Assert.Contains("request_dets[1].customer_address = 5 High Street Hightown", result);
        Assert.Contains("request_dets[1].location_address = 9 Low Road Lowtown", result);
    }

    [Fact]
    public void J73_edms_links_list_the_documents_of_a_request()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'pw')");
        using (DorsaRix())
        {
            string result = Run("ws_traveller", "ws_get_edms_links", "ann", "secret", "12");
            Assert.Contains("doc_dets[1].document_id = D7", result);
            Assert.Contains("doc_dets[1].document_desc = Fence plan", result);
            Sql("update sr_merit_ini set ini_data = 'Objective' where ini_name = 'System'; insert into sr_merit_ini (ini_group, ini_name, ini_data) select 'DocMgmt', 'WebServer', ini_data from sr_merit_ini where ini_name = 'DorsaRixWSURL'");
            string objective = Run("ws_traveller", "ws_get_edms_links", "ann", "secret", "12");
            Assert.Contains("doc_dets[1].document_id = A9", objective);
            Assert.Contains("doc_dets[1].document_desc = Site plan", objective);
        }
    }

    [Fact]
    public void J74_linking_a_document_adds_the_request_to_its_property_set()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'pw')");
        using (DorsaRix())
        {
            Assert.Contains("ws_edms_link_document.ws_message = Document linked to request", Run("ws_traveller", "ws_edms_link_document", "ann", "secret", "12", "D7"));
            Assert.Contains(dorsarixCalls, c => c.StartsWith("/ws/AddPropertySetRow?AuthenticationTicket=TK42&Path=~DD7&xmlpset=") && c.Contains("<propertyrow CRM_ID=\"12\" />"));
        }
    }

    [Fact]
    public void J74_unlinking_clears_the_row_of_that_request_not_of_one_whose_number_starts_with_it()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'pw')");
        using (DorsaRix())
        {
            dorsarixPropertySetsReply = "<r success=\"true\"><propertyset Name=\"XI_INTEGRATION\"><propertyrow RowNbr=\"1\" CRM_ID=\"123\" /><propertyrow RowNbr=\"2\" CRM_ID=\"12\" /></propertyset></r>";
            Assert.Contains("ws_edms_unlink_document.ws_message = Document unlinked from request", Run("ws_traveller", "ws_edms_unlink_document", "ann", "secret", "12", "D7"));
            Assert.Contains(dorsarixPropertySets, p => p.Contains("<propertyrow RowNbr=\"2\" CRM_ID=\"0\"/>"));
        }
    }

    [Fact]
    public void J74_unlinking_with_a_refused_edms_login_reports_the_failure()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'guess')");
        using (DorsaRix())
        {
            string result = Run("ws_traveller", "ws_edms_unlink_document", "ann", "secret", "12", "D7");
            Assert.Contains("ws_edms_unlink_document.ws_status = -1", result);
            Assert.Contains("ws_edms_unlink_document.ws_message = DorsaRix not available for user - connection failed!", result);
        }
    }

    [Fact]
    public void J74_linking_with_a_refused_edms_login_reports_the_failure()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'guess')");
        using (DorsaRix())
        {
            string result = Run("ws_traveller", "ws_edms_link_document", "ann", "secret", "12", "D7");
            Assert.Contains("ws_edms_link_document.ws_status = -1", result);
            Assert.Contains("ws_edms_link_document.ws_message = DorsaRix not available for user - connection failed!", result);
        }
    }

    [Fact]
    public void J74_linking_an_ecm_document_the_repository_does_not_have_links_nothing()
    {
        Officer("ann", "secret");
        using (Ecm())
        {
            Assert.Contains("ws_edms_link_document.ws_message = ECM link failed - unable to find document", Run("ws_traveller", "ws_edms_link_document", "ann", "secret", "12", "99"));
            Assert.Equal(0L, Sql("select count(*) from sr_document_link"));
        }
    }

    /// <summary>Request 12 (Roads/Pothole) whose documents are saved in folder F1, with customer 1,
    /// a company called Smith &amp; Sons.</summary>
    void RequestWithDocumentFolder()
    {
        Sql(@"insert into sr_requests (request_id, service_code, request_code, function_code, name_id, location_id) values (12, 'RD', 'PH', '', 1, 0);
insert into sr_request_doc_save (service_code, request_code, function_code, edms_srf_link) values ('RD', 'PH', '', 'F1');
insert into sr_name_type (name_type, officer_ind) values ('C', 'N');
insert into sr_req_names (request_id, name_id, name_type) values (12, 1, 'C');
insert into sr_new_name (name_id, surname, given_names, company_name) values (1, 'Smith', 'Jo', 'Smith & Sons');");
    }

    [Fact]
    public void J74_new_document_names_its_customer_in_a_well_formed_property_set()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'pw')");
        RequestWithDocumentFolder();
        using (DorsaRix())
        {
            Run("ws_traveller", "ws_edms_link_new_document", "ann", "secret", "12", "aGVsbG8=", "plan.pdf");
            Assert.Contains(dorsarixPropertySets, p => p.Contains("ORGANISATION=\"Smith &amp; Sons\" SURNAME=\"Smith\" GIVEN_NAME=\"Jo\""));
        }
    }

    [Fact]
    public void J74_new_document_whose_upload_fails_reports_the_error()
    {
        Officer("ann", "secret");
        Sql("insert into sr_user_display (user_id, window_type, fld_no_01, fld_no_02) values ('ann', 'X', 'eddie', 'pw')");
        RequestWithDocumentFolder();
        using (DorsaRix())
        {
            dorsarixUploadReply = "<r success=\"false\" error=\"disk full\"/>";
            string result = Run("ws_traveller", "ws_edms_link_new_document", "ann", "secret", "12", "aGVsbG8=", "plan.pdf");
            Assert.Contains("ws_edms_link_new_document.ws_status = -1", result);
            Assert.Contains("UploadDocument failed -disk full", result);
            dorsarixUploadReply = "<r/>";
            Assert.Contains("ws_edms_link_new_document.ws_status = -1", Run("ws_traveller", "ws_edms_link_new_document", "ann", "secret", "12", "aGVsbG8=", "plan.pdf"));
        }
    }

    [Fact]
    public void J74_new_ecm_document_the_repository_refuses_reports_the_error()
    {
        Officer("ann", "secret");
        using (Serve("*", c => c.Request.Url.AbsolutePath.EndsWith("servicedoc") ? "<cmis:repositoryId>R1</cmis:repositoryId>" : "<message>Error: repository is read-only</message>", out string url))
        {
            Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'ECM'), ('DOCMGMT', 'ECMCMISURL', @p0), ('DOCMGMT', 'ECMCMISREPOSITORY', 'R1')", url + "cmis/");
            string result = Run("ws_traveller", "ws_edms_link_new_document", "ann", "secret", "12", "aGVsbG8=", "plan.pdf");
            Assert.Contains("ws_edms_link_new_document.ws_status = -1", result);
            Assert.Contains("ws_edms_link_new_document.ws_message = Error - linking new document to ECM: <message>Error: repository is read-only</message>", result);
        }
    }

    [Fact]
    public void J74_new_ecm_document_whose_index_link_or_class_the_repository_refuses_reports_the_error()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_requests (request_id, service_code, request_code, function_code) values (12, 'RD', 'PH', '');
insert into sr_assigned_to (action_id, request_id, position_no) values (5, 12, 3);
insert into sr_profile_doc (service_code, request_code, function_code, position_no, tran_type, request_id, edms_subject, edms_subject_idx) values ('RD', 'PH', '', 3, 'S', 0, 'Y', 'IDX9');");
        string refused = null;
        using (Serve("*", c => c.Request.Url.AbsolutePath.EndsWith("servicedoc") ? "<cmis:repositoryId>R1</cmis:repositoryId>"
            : c.Request.Url.AbsolutePath.Contains(refused) ? "<message>Error: refused</message>"
            : "<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\"><cmis:value>42</cmis:value></cmis:propertyInteger>", out string url))
        {
            Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'ECM'), ('DOCMGMT', 'ECMCMISURL', @p0), ('DOCMGMT', 'ECMCMISREPOSITORY', 'R1'), ('DOCMGMT', 'ECMCMISUseIndex', 'Y')", url + "cmis/");
            foreach (string call in new[] { "/relationships/", "/object/" })
            {
                refused = call;
                string result = Run("ws_traveller", "ws_edms_link_new_document", "ann", "secret", "12", "aGVsbG8=", "plan.pdf");
                Assert.Contains("ws_edms_link_new_document.ws_status = -1", result);
                Assert.Contains("ws_edms_link_new_document.ws_message = Error - linking new document to ECM: <message>Error: refused</message>", result);
            }
        }
    }

    [Fact]
    public void J74_new_ecm_document_is_linked_to_the_index_of_its_requests_position()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_requests (request_id, service_code, request_code, function_code) values (12, 'RD', 'PH', '');
insert into sr_assigned_to (action_id, request_id, position_no) values (5, 12, 3);
insert into sr_profile_doc (service_code, request_code, function_code, position_no, tran_type, request_id, edms_subject, edms_subject_idx) values ('RD', 'PH', '', 3, 'S', 0, 'Y', 'IDX9');");
        List<string> bodies = new List<string>();
        using (Serve("*", c =>
        {
            lock (bodies) bodies.Add(new StreamReader(c.Request.InputStream).ReadToEnd());
            return c.Request.Url.AbsolutePath.EndsWith("servicedoc") ? "<cmis:repositoryId>R1</cmis:repositoryId>"
                : "<cmis:propertyInteger propertyDefinitionId=\"cmis:documentId\" localName=\"DocId\" displayName=\"cmis:documentId\" queryName=\"cmis:documentId\"><cmis:value>42</cmis:value></cmis:propertyInteger>";
        }, out string url))
        {
            Sql("insert into sr_merit_ini (ini_group, ini_name, ini_data) values ('DocMgmt', 'System', 'ECM'), ('DOCMGMT', 'ECMCMISURL', @p0), ('DOCMGMT', 'ECMCMISREPOSITORY', 'R1'), ('DOCMGMT', 'ECMCMISUseIndex', 'Y')", url + "cmis/");
            Run("ws_traveller", "ws_edms_link_new_document", "ann", "secret", "12", "aGVsbG8=", "plan.pdf");
        }
        Assert.Contains(bodies, b => b.Contains("<cmis:propertyId propertyDefinitionId=\"cmis:targetId\"> <cmis:value>IDX9</cmis:value>"));
    }

    [Fact]
    public void J75_message_sent_to_an_officer_is_received()
    {
        Officer("ann", "secret");
        Officer("bob", "pw");
        Assert.Contains("ws_message_send.ws_message = Cannot send message to some receipts because they don't exists", Run("ws_traveller", "ws_message_send", "ann", "secret", "BOB|ZED", "Hello", "See you", "0"));
        string result = Run("ws_traveller", "ws_message_received", "bob", "pw", "");
        Assert.Contains("message_dets[1].message_id = 1", result);
        Assert.Contains("message_dets[1].message_subject = Hello", result);
        Assert.Contains("message_dets[1].sent_by_code = ANN", result);
        Assert.Equal(1L, Sql("select count(*) from sr_message"));
    }

    [Fact]
    public void J76_portal_chat_is_delivered_once()
    {
        Officer("ann", "secret");
        Officer("bob", "pw");
        Assert.Contains("ws_add_chat_log.ws_message = SUCCESS", Run("ws_portal", "ws_add_chat_log", "ann", "secret", "to_officer=BOB;chat_txt=Hi Bob"));
        string result = Run("ws_portal", "ws_get_chat_log", "bob", "pw", "N", "");
        Assert.Contains("chat_log_dets[1].from_officer_code = ANN", result);
        Assert.Contains("chat_log_dets[1].chat_txt = Hi Bob", result);
        Assert.Equal("Y", Sql("select received_ind from sr_portal_chat_log"));
        Assert.Contains("ws_get_chat_log.chat_log_dets = (empty)", Run("ws_portal", "ws_get_chat_log", "bob", "pw", "N", ""));
    }

    [Fact]
    public void J77_booked_appointment_makes_a_request_and_is_listed()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Officer("portal", "x");
        Sql(@"insert into sr_parameters (next_request_id, next_action_id, next_name_id, next_address_id, priority_code) values (1000, 5000, 700, 800, 'N');
insert into sr_service_types (service_code, service_name, active_ind) values ('CUS', 'Customer Service', 'Y');
insert into sr_request_types (service_code, request_code, request_name, need_function, active_ind, normal_response, responsible_code) values ('CUS', 'APPT', 'Appointment', 'N', 'Y', 1, 'PORTAL');
insert into sr_centre_type (centre_code, centre_name) values ('PORTAL', 'Portal');
insert into sr_how_received (received_code, received_name, active_ind) values ('PORTAL', 'Portal', 'Y');
insert into sr_appoint_type (appt_guid, appt_type, appt_reason, appt_location, appt_max_slot, appt_s_code, appt_r_code, appt_f_code, appt_active_ind) values ('AT1', 'PASS', 'NEW', 'Civic Centre', 2, 'CUS', 'APPT', '', 'Y');
insert into sr_appoint_dates (appd_guid, appt_guid, appd_dt, appd_cnt) values ('AD1', 'AT1', '2027-01-10 09:00:00', 0);
insert into sr_common_codes (code_type, code_code, code_desc) values ('59', 'PASS', 'Passport'), ('60', 'NEW', 'New application');");
        Assert.Contains("ws_maint_appointments.ws_message = 1000", Run("ws_portal", "ws_maint_appointments", "jo@home.net", "pw1", "ADD", "appoint_date_guid=AD1;appoint_datetime=2027-01-10 09:00:00"));
        Assert.Equal(1L, Sql("select appd_cnt from sr_appoint_dates where appd_guid = 'AD1'"));
        Assert.Equal(new DateTime(2027, 1, 10, 9, 0, 0), Sql("select booked_time from sr_requests where request_id = 1000"));
        string result = Run("ws_portal", "ws_get_appoint_list", "jo@home.net", "pw1");
        Assert.Contains("appoint_dets[1].appoint_datetime = 2027-01-10 09:00:00", result);
        Assert.Contains("appoint_dets[1].appoint_type = Passport", result);
        Assert.Contains("appoint_dets[1].appoint_location = Civic Centre", result);
    }

    [Fact]
    public void J77_appointment_whose_request_cannot_be_created_is_reported_as_failed()
    {
        // the appointment type names service CUS, which is not set up, so the request fails its checks
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_appoint_type (appt_guid, appt_max_slot, appt_s_code, appt_r_code, appt_f_code, appt_active_ind) values ('AT1', 2, 'CUS', 'APPT', '', 'Y');
insert into sr_appoint_dates (appd_guid, appt_guid, appd_dt, appd_cnt) values ('AD1', 'AT1', '2027-01-10 09:00:00', 0);");
        string result = Run("ws_portal", "ws_maint_appointments", "jo@home.net", "pw1", "ADD", "appoint_date_guid=AD1;appoint_datetime=2027-01-10 09:00:00");
        Assert.Contains("ws_maint_appointments.ws_status = -1", result);
        Assert.Contains("ws_maint_appointments.ws_message = CRM data validation/check failed - Invalid/Missing service", result);
    }

    const string Reminder = "remind_date=2027-01-05 14:30:00;remind_type=BIN;remind_text=QmlucyBvdXQ=;repeat_days=7;repeat_months=0";

    [Fact]
    public void J78_reminder_is_stored_with_its_timer_task()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql("insert into sr_parameters (next_other_id) values (40)");
        Assert.Contains("ws_maint_reminder.ws_status = 0", Run("ws_portal", "ws_maint_reminder", "jo@home.net", "pw1", Reminder, "ADD"));
        Assert.Equal(40L, Sql("select request_id from sr_timer_tasks where process_type = '@'"));
        Assert.Equal(new DateTime(2027, 1, 5), Sql("select timer_date from sr_timer_tasks"));
        string result = Run("ws_portal", "ws_get_reminders_list", "jo@home.net", "pw1");
        Assert.Contains("remind_dets[1].remind_text = Bins out", result);
        Assert.Contains("remind_dets[1].active_ind = Y", result);
    }

    [Fact]
    public void J78_deactivated_reminder_loses_its_timer_task()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_reminders (remind_guid, portal_id, active_ind, notify_id) values ('R1', 'P-JO', 'Y', 40);
insert into sr_timer_tasks (request_id, process_type) values (40, '@');");
        Run("ws_portal", "ws_maint_reminder", "jo@home.net", "pw1", Reminder + ";active_ind=N;remind_guid=R1", "MODIFY");
        Assert.Equal("N", Sql("select active_ind from sr_reminders"));
        Assert.Equal(0L, Sql("select count(*) from sr_timer_tasks"));
    }

    [Fact]
    public void J79_portal_issues_list_the_customers_requests()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_requests (request_id, request_date, service_code, request_code, function_code, booked_date, finalised_ind, status_code) values (900, '2026-12-01 09:00:00', 'WST', 'BIN', '', '2026-12-20 00:00:00', 'N', 'OP');
insert into sr_req_names (name_id, name_type, request_id) values (501, 'C', 900);
insert into sr_status_types (status_code, status_name) values ('OP', 'Open');
insert into sr_escalate_log (request_id, officer_type, escalate_time, comments) values (900, 'D', '2026-12-02 10:00:00', 'Bin missed-please collect');
insert into sr_comments (key_id, key_code, key_class, key_type, key_time, comment_txt) values (1, '900', 'R', 'General', '2026-12-03 11:00:00', 'Called the customer');");
        string result = Run("ws_portal", "ws_get_portal_issues", "jo@home.net", "pw1", "N", "501");
        Assert.Contains("issues[1].request_id = 900", result);
        Assert.Contains("issues[1].category_desc = WST - BIN", result);
        Assert.Contains("issues[1].due_date = 2026-12-20", result);
        Assert.Contains("issues[1].status_txt = Open", result);
        Assert.Contains("issues[1].can_comment = Y", result);
        result = Run("ws_portal", "ws_get_portal_activity_details_bak", "jo@home.net", "pw1", "900");
        Assert.Contains("portal_notify_dets[1].comment_txt = Called the customer", result);
        Assert.Contains("portal_notify_dets[2].description = Bin missed", result);
        // a request finalised 10 days ago may still be reopened
        Sql(@"insert into sr_requests (request_id, request_date, service_code, request_code, function_code, finalised_ind, status_date) values (902, '2026-11-01 09:00:00', 'WST', 'BIN', '', 'Y', datetime('now', 'localtime', '-10 days'));
insert into sr_req_names (name_id, name_type, request_id) values (501, 'C', 902);");
        Assert.Contains("issues[2].reopen = Y", Run("ws_portal", "ws_get_portal_issues", "jo@home.net", "pw1", "N", "501"));
        // an officer gets the open requests he is responsible for
        Officer("ann", "secret");
        Sql("update sr_requests set responsible_code = 'ANN' where request_id = 900");
        Assert.Contains("issues[1].request_id = 900", Run("ws_portal", "ws_get_portal_issues", "ann", "secret", "N", "0"));
    }

    [Fact]
    public void J79_portal_issues_of_another_customers_name_are_not_listed()
    {
        PortalUser("al@home.net", "pw2", 502, "P-AL");
        Sql(@"insert into sr_requests (request_id, request_date, service_code, request_code, function_code, finalised_ind, status_code) values (900, '2026-12-01 09:00:00', 'WST', 'BIN', '', 'N', 'OP');
insert into sr_req_names (name_id, name_type, request_id) values (501, 'C', 900);");
        Assert.DoesNotContain("issues[1]", Run("ws_portal", "ws_get_portal_issues", "al@home.net", "pw2", "N", "501"));
    }

    [Fact]
    public void J79_activity_details_of_another_customers_request_are_not_shown()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        PortalUser("al@home.net", "pw2", 502, "P-AL");
        Sql(@"insert into sr_requests (request_id, request_date, service_code, request_code, function_code, finalised_ind, status_code) values (900, '2026-12-01 09:00:00', 'WST', 'BIN', '', 'N', 'OP');
insert into sr_req_names (name_id, name_type, request_id) values (501, 'C', 900);");
        Assert.Contains("ws_get_portal_activity_details.request_id = 900", Run("ws_portal", "ws_get_portal_activity_details", "jo@home.net", "pw1", "900"));
        Assert.Contains("ws_get_portal_activity_details.request_id = 0", Run("ws_portal", "ws_get_portal_activity_details", "al@home.net", "pw2", "900"));
    }

    [Fact]
    public void J79_activity_details_bak_of_another_customers_request_are_not_shown()
    {
        PortalUser("al@home.net", "pw2", 502, "P-AL");
        Sql(@"insert into sr_requests (request_id, request_date, service_code, request_code, function_code, finalised_ind, status_code) values (900, '2026-12-01 09:00:00', 'WST', 'BIN', '', 'N', 'OP');
insert into sr_req_names (name_id, name_type, request_id) values (501, 'C', 900);");
        Assert.Contains("ws_get_portal_activity_details_bak.request_id = 0", Run("ws_portal", "ws_get_portal_activity_details_bak", "al@home.net", "pw2", "900"));
    }

    [Fact]
    public void J80_portal_properties_come_from_the_property_system()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'PROPERTY', '7001', 'Y'), ('P-JO', 'COMMUNITY', 'CD1', 'Y');
              insert into sr_cd_list_det (cd_ldet_guid, organise_name, cd_status) values ('CD1', 'Central Park Bowls', 'A');");
        PropSql(@"insert into nucassociationcontrol (association_type, identity1_keyname, identity2_keyname, identity2_description) values ('OWN', 'name_ctr', 'address_ctr', 'Owner');
insert into nucassociation (association_type, key1, key2) values ('OWN', '7001', '3001');
insert into nucaddress (address_ctr, house_no, street_no, property_no) values (3001, 12, 55, 8001);
insert into nucstreet (street_no, street_name, locality_ctr) values (55, 'High St', 66);
insert into nuclocality (locality_ctr, locality_name, postcode) values (66, 'Springvale', '3171');");
        string result = Run("ws_portal", "ws_get_portal_properties", "jo@home.net", "pw1");
        Assert.Contains("portal_property_dets[1].address_txt = Property - 12 High St Springvale 3171 (8001)", result);
        Assert.Contains("portal_property_dets[1].property_no = 8001", result);
        Assert.Contains("portal_property_dets[2].cd_desc = COMMUNITY - Central Park Bowls", result);
        Assert.Contains("total_property = 1", result);
        Sql("insert into sr_portal_services (pserv_guid, service_name, user_type, service_order) values ('S1', 'Bins', 'RESIDENT', 2), ('S2', 'Rates', 'RESIDENT', 1), ('S3', 'Trade', 'BUSINESS', 1)");
        result = Run("ws_portal", "ws_get_portal_services", "jo@home.net", "pw1");
        Assert.Contains("portal_services_dets[1].service_desc = Rates", result);
        Assert.Contains("portal_services_dets[2].service_desc = Bins", result);
        Assert.DoesNotContain("portal_services_dets[3]", result);
        Assert.Contains("ws_get_portal_services.ws_message = Error invalid Merit Portal username/password entered", Run("ws_portal", "ws_get_portal_services", "jo@home.net", "guess"));
    }

    [Fact]
    public void J80_portal_properties_leave_out_an_address_that_only_shares_the_property_number()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql("insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'PROPERTY', '7001', 'Y')");
        PropSql(@"insert into nucassociationcontrol (association_type, identity1_keyname, identity2_keyname) values ('RATE', 'name_ctr', 'property_no');
insert into nucassociation (association_type, key1, key2) values ('RATE', '7001', '8001');
insert into nucaddress (address_ctr, house_no, street_no, property_no) values (3001, 12, 55, 8001), (8001, 5, 55, 9999);
insert into nucstreet (street_no, street_name, locality_ctr) values (55, 'High St', 66);
insert into nuclocality (locality_ctr, locality_name, postcode) values (66, 'Springvale', '3171');");
        string result = Run("ws_portal", "ws_get_portal_properties", "jo@home.net", "pw1");
        Assert.Contains("portal_property_dets[1].address_txt = Property - 12 High St Springvale 3171 (8001)", result);
        Assert.Contains("total_property = 1", result);   // not also 5 High St, whose address counter is 8001
    }

    [Fact]
    public void J81_home_tiles_leave_out_location_tiles_without_an_address()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_portal_screen (screen_name, user_type, active_ind, item_order, item_name, item_source) values
('HOME', 'RESIDENT', 'Y', 1, 'Bins', 'BINS'), ('HOME', 'RESIDENT', 'Y', 2, 'My place', 'LOCATION'), ('HOME', 'BUSINESS', 'Y', 3, 'Trade', 'TRADE');");
        string result = Run("ws_portal", "ws_portal_tiles", "jo@home.net", "pw1", "");
        Assert.Contains("ws_portal_tiles.tile_no = 1", result);
        Assert.Contains("ws_portal_tiles.tile_name[1] = Bins", result);
    }

    [Fact]
    public void J82_community_search_filters_by_name_and_category()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_cd_list_det (cd_ldet_guid, organise_name, cd_status, list_desc) values ('CD1', 'Central Park Bowls', 'A', 'Lawn bowls club'), ('CD2', 'Park Chess', 'A', 'Chess');
insert into sr_cd_category (cd_cat_guid, cd_ldet_guid, category_code) values ('C1', 'CD1', 'SPORT'), ('C2', 'CD2', 'GAMES');");
        string result = Run("ws_portal", "ws_community_dir_srch", "jo@home.net", "pw1", "community_name=park;suburb=ALL;community_category=SPORT");
        Assert.Contains("com_dir_dets[1].com_dir_guid = CD1", result);
        Assert.Contains("com_dir_dets[1].list_desc = Lawn bowls club", result);
        Assert.DoesNotContain("com_dir_dets[2]", result);
    }

    [Fact]
    public void J82_community_search_by_keyword_finds_only_listings_with_that_keyword()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_cd_list_det (cd_ldet_guid, organise_name, cd_status) values ('CD1', 'Central Park Bowls', 'A'), ('CD2', 'Park Tennis', 'A');
insert into sr_cd_category (cd_cat_guid, cd_ldet_guid, category_code) values ('C1', 'CD1', 'SPORT'), ('C2', 'CD2', 'SPORT');
insert into sr_cd_keywords (cdkword_guid, category_code, keyword) values ('K1', 'SPORT', 'Bowls'), ('K2', 'SPORT', 'Tennis');
insert into sr_cd_kword_det (sr_cd_kw_guid, cd_ldet_guid, cdkword_guid) values ('KD1', 'CD1', 'K1'), ('KD2', 'CD2', 'K2');");
        string result = Run("ws_portal", "ws_community_dir_srch", "jo@home.net", "pw1", "community_name=ALL;suburb=ALL;community_category=SPORT;community_keyword=tennis");
        Assert.Contains("com_dir_dets[1].com_dir_guid = CD2", result);
        Assert.DoesNotContain("com_dir_dets[2]", result);   // not the bowls club, whose keyword is Bowls
    }

    [Fact]
    public void J83_new_community_entry_waits_for_approval_on_the_users_list()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Assert.Contains("ws_maint_community_directory.ws_status = 0", Run("ws_portal", "ws_maint_community_directory", "jo@home.net", "pw1", "organisation_name=Springvale Choir;list_desc=Singing", "SAVE", "NEW"));
        Assert.Equal("NEW", Sql("select cd_status from sr_cd_raw_det where organise_name = 'Springvale Choir' and portal_id = 'P-JO'"));
        string result = Run("ws_portal", "ws_get_portal_properties", "jo@home.net", "pw1");
        Assert.Contains(".cd_desc = COMMUNITY - Springvale Choir", result);
        Assert.Contains(".cd_status = NEW", result);
    }

    [Fact]
    public void J83_a_community_entry_awaiting_approval_is_shown_only_to_its_author()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        PortalUser("al@home.net", "pw2", 502, "P-AL");
        Sql("insert into sr_cd_raw_det (cd_ldet_guid, organise_name, cd_status, portal_id) values ('CD9', 'Springvale Choir', 'NEW', 'P-JO')");
        Assert.Contains("organisation_name = Springvale Choir", Run("ws_portal", "ws_get_community_dir_details", "jo@home.net", "pw1", "CD9", "MODIFY", "NEW"));
        Assert.DoesNotContain("Springvale Choir", Run("ws_portal", "ws_get_community_dir_details", "al@home.net", "pw2", "CD9", "MODIFY", "NEW"));
    }

    [Fact]
    public void J84_business_directory_lists_by_name_and_shows_details()
    {
        Officer("ann", "secret");
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_new_name (name_id, company_name, telephone) values (600, 'Zed Plumbing', '9555 1234'), (601, 'Acme Bakery', '9555 9999');
insert into sr_bus_dir_dets (name_id, po_suburb, status_ind, service_desc) values (600, 'Springvale', 'A', 'Pipes'), (601, 'Dandenong', 'P', 'Bread');
insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'BUSINESS', '600', 'Y');");
        string list = Run("ws_merit_admin", "ws_get_business_list", "ann", "secret");
        Assert.Contains("business_det[1].company_name = Acme Bakery", list);
        Assert.Contains("business_det[2].company_name = Zed Plumbing", list);
        string details = Run("ws_merit_admin", "ws_get_business_details", "jo@home.net", "pw1", "600");
        Assert.Contains("ws_get_business_details.service_desc = Pipes", details);
        Assert.Contains("ws_get_business_details.telephone = 9555 1234", details);
    }

    [Fact]
    public void J84_portal_user_gets_no_details_of_a_business_linked_to_another_user()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_bus_dir_dets (name_id, status_ind, service_desc, user_id, password) values (600, 'A', 'Pipes', 'zed@zed.test', 'zedsecret');
insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-ZED', 'BUSINESS', '600', 'Y');");
        string details = Run("ws_merit_admin", "ws_get_business_details", "jo@home.net", "pw1", "600");
        Assert.Contains("ws_get_business_details.ws_status = -1", details);
        Assert.DoesNotContain("zedsecret", details);
    }

    [Fact]
    public void J84_a_category_lists_its_subcategories_but_not_itself()
    {
        Officer("ann", "secret");
        Sql("insert into sr_bus_dir_cats (category_id, category_1, category_2, category_3, active_ind) values ('C1', 'Food', '', '', 'Y'), ('C2', 'Food', 'Bakery', '', 'Y')");
        string result = Run("ws_merit_admin", "ws_get_business_category", "ann", "secret", "C1", "N");
        Assert.Contains("bus_categories[1].bus_cat_level2 = Bakery", result);
        Assert.DoesNotContain("bus_categories[2]", result);
    }

    [Fact]
    public void J85_approval_moves_pending_changes_into_the_directory()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_new_name (name_id, company_name, telephone) values (600, 'Zed Plumbing', '9555 1234');
insert into sr_bus_dir_dets (name_id, po_suburb, status_ind) values (600, 'Springvale', 'P');
insert into sr_bus_dir_dets_pending (name_id, company_name, telephone, email_address, po_suburb, service_desc) values (600, 'Zed Plumbing & Gas', '9555 0000', 'hi@zed.test', 'Noble Park', 'Pipes and gas');");
        Assert.Contains("ws_approve_bus_dir_changes.ws_status = 0", Run("ws_merit_admin", "ws_approve_bus_dir_changes", "ann", "secret", "600"));
        Assert.Equal("Noble Park|Y", Sql("select po_suburb || '|' || status_ind from sr_bus_dir_dets"));
        Assert.Equal("Zed Plumbing & Gas|9555 0000", Sql("select company_name || '|' || telephone from sr_new_name"));
        Assert.Equal(0L, Sql("select count(*) from sr_bus_dir_dets_pending"));
    }

    [Fact]
    public void J85_saving_business_details_keeps_how_the_business_heard_of_the_directory()
    {
        Officer("ann", "secret");
        Sql(@"insert into sr_new_name (name_id, company_name) values (600, 'Zed Plumbing');
insert into sr_bus_dir_dets (name_id, po_suburb, status_ind, heard_about) values (600, 'Springvale', 'A', 'Radio');
insert into sr_bus_dir_dets_pending (name_id, po_suburb) values (600, 'Noble Park');");
        Assert.Contains("ws_save_business_details.ws_status = 0", Run("ws_merit_admin", "ws_save_business_details", "ann", "secret", "name_id=600;po_suburb=Noble Park;company_name=Zed Plumbing"));
        Assert.Equal("Noble Park|Radio", Sql("select po_suburb || '|' || heard_about from sr_bus_dir_dets"));
    }

    [Fact]
    public void J85_new_business_entry_takes_the_portal_users_password()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql("insert into sr_parameters (next_name_id) values (200)");
        Assert.Contains("ws_maint_business_directory.ws_status = 0", Run("ws_portal", "ws_maint_business_directory", "jo@home.net", "pw1", "bus_name=Jo Cakes;bus_suburb=Springvale", "SAVE", "NEW", ""));
        Assert.Equal("jo@home.net|pw1", Sql("select user_id || '|' || password from sr_bus_dir_dets_pending where portal_id = 'P-JO'"));
    }

    [Fact]
    public void J85_business_update_takes_the_portal_users_password()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_bus_dir_dets (name_id, status_ind) values (600, 'A');
insert into sr_bus_dir_dets_pending (name_id, po_suburb) values (600, 'Springvale');
insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'BUSINESS', '600', 'Y');");
        Assert.Contains("ws_maint_business_directory.ws_status = 0", Run("ws_portal", "ws_maint_business_directory", "jo@home.net", "pw1", "", "SAVE", "UPDATE", "name_id=600;po_suburb=Noble Park"));
        Assert.Equal("Noble Park|jo@home.net|pw1", Sql("select po_suburb || '|' || user_id || '|' || password from sr_bus_dir_dets_pending"));
    }

    [Fact]
    public void J85_portal_user_cannot_update_a_business_linked_to_another_user()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_bus_dir_dets (name_id, status_ind) values (600, 'A');
insert into sr_bus_dir_dets_pending (name_id, po_suburb) values (600, 'Springvale');
insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-ZED', 'BUSINESS', '600', 'Y');");
        Assert.Contains("ws_maint_business_directory.ws_status = -1", Run("ws_portal", "ws_maint_business_directory", "jo@home.net", "pw1", "", "SAVE", "UPDATE", "name_id=600;po_suburb=Noble Park"));
        Assert.Equal("Springvale", Sql("select po_suburb from sr_bus_dir_dets_pending"));
    }

    [Fact]
    public void J85_approval_without_pending_changes_is_not_reported_done()
    {
        Officer("ann", "secret");
        Sql("insert into sr_bus_dir_dets (name_id, po_suburb, status_ind) values (600, 'Springvale', 'P')");
        Assert.Contains("ws_approve_bus_dir_changes.ws_status = -1", Run("ws_merit_admin", "ws_approve_bus_dir_changes", "ann", "secret", "600"));
    }

    [Fact]
    public void J85_approval_needs_a_name()
    {
        Officer("ann", "secret");
        Assert.Contains("ws_approve_bus_dir_changes.ws_message = Invalid name_id, unable to create business directory info!", Run("ws_merit_admin", "ws_approve_bus_dir_changes", "ann", "secret", "0"));
    }

    [Fact]
    public void J86_subscriptions_saved_change_the_mailing_list()
    {
        Officer("ann", "secret");
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_enewsletter (newsletter_id, newsletter_name, active_ind) values ('N1', 'Council News', 'Y'), ('N2', 'Events', 'Y'), ('N3', 'Old', 'N');
insert into sr_enews_maillist (email_addr, newsletter_id) values ('jo@home.net', 'N2');");
        Assert.Contains("ws_save_subscriptions.ws_status = 0", Run("ws_merit_admin", "ws_save_subscriptions", "jo@home.net", "pw1", "email_address=jo@home.net;newsletters=newsletter_id=N1,subcribed_ind=Y|newsletter_id=N2,subcribed_ind=N"));
        Assert.Equal("N1", Sql("select group_concat(newsletter_id) from sr_enews_maillist"));
        string result = Run("ws_merit_admin", "ws_get_subscriptions", "ann", "secret", "jo@home.net");
        Assert.Contains("newsletters[1].newsletter_name = Council News", result);
        Assert.Contains("newsletters[1].subcribed_ind = Y", result);
        Assert.Contains("newsletters[2].subcribed_ind = N", result);
        Assert.DoesNotContain("newsletters[3]", result);
    }

    [Fact]
    public void J80_portal_properties_list_the_addresses_of_every_property_link()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql("insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'PROPERTY', '7001', 'Y'), ('P-JO', 'PROPERTY', '7002', 'Y')");
        PropSql(@"insert into nucassociationcontrol (association_type, identity1_keyname, identity2_keyname, identity2_description) values ('OWN', 'name_ctr', 'address_ctr', 'Owner');
insert into nucassociation (association_type, key1, key2) values ('OWN', '7001', '3001'), ('OWN', '7002', '3002');
insert into nucaddress (address_ctr, house_no, street_no, property_no) values (3001, 12, 55, 8001), (3002, 14, 55, 8002);
insert into nucstreet (street_no, street_name, locality_ctr) values (55, 'High St', 66);
insert into nuclocality (locality_ctr, locality_name, postcode) values (66, 'Springvale', '3171');");
        string result = Run("ws_portal", "ws_get_portal_properties", "jo@home.net", "pw1");
        Assert.Contains("portal_property_dets[1].property_no = 8001", result);
        Assert.Contains("portal_property_dets[2].property_no = 8002", result);
        Assert.Contains("total_property = 2", result);
    }

    [Fact]
    public void J80_community_services_go_on_past_a_link_without_details()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'COMMUNITY', 'CD0', 'Y'), ('P-JO', 'COMMUNITY', 'CD1', 'Y'), ('P-JO', 'COMMUNITY', 'CD2', 'Y');
              insert into sr_cd_list_det (cd_ldet_guid, organise_name, cd_status) values ('CD1', 'Central Park Bowls', 'A');");
        string result = Run("ws_portal", "ws_get_portal_services_list", "jo@home.net", "pw1", "COMMUNITY", "", "");
        Assert.Contains("portal_property_dets[1].cd_desc = COMMUNITY - Central Park Bowls", result);
        Assert.DoesNotContain("portal_property_dets[2]", result);
    }

    [Fact]
    public void J80_service_links_hold_the_property_services_of_every_property_link()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql(@"insert into sr_parameters (sys_property) values ('P');
insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'PROPERTY', '7001', 'Y'), ('P-JO', 'PROPERTY', '7002', 'Y');");
        PropSql(@"insert into nucassociationcontrol (association_type, identity1_keyname, identity2_keyname, identity2_description) values ('OWN', 'name_ctr', 'address_ctr', 'Owner');
insert into nucassociation (association_type, key1, key2) values ('OWN', '7001', '3001'), ('OWN', '7002', '3002');
insert into nucaddress (address_ctr, house_no, street_no, property_no) values (3001, 12, 55, 8001), (3002, 14, 55, 8002);
insert into nucstreet (street_no, street_name, locality_ctr) values (55, 'High St', 66);
insert into nuclocality (locality_ctr, locality_name, postcode) values (66, 'Springvale', '3171');");
        string result = Run("ws_portal", "ws_get_portal_service_links", "jo@home.net", "pw1");
        Assert.Contains("portal_services_dets[1].ext_id = 7001", result);
        Assert.Contains("portal_services_dets[2].ext_id = 7002", result);
    }

    [Fact]
    public void J80_portal_association_list_keeps_links_that_end_in_the_future()
    {
        PortalUser("jo@home.net", "pw1", 501, "P-JO");
        Sql("insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'PROPERTY', '7001', 'Y')");
        PropSql(@"insert into nucassociation (association_type, key1, key2, date_ended) values ('OWN', '7001', '3001', '2099-01-01 00:00:00'), ('OWN', '7001', '3002', null), ('OWN', '7001', '3003', '2001-01-01 00:00:00');
insert into nucaddress (address_ctr, property_no, address_detail, locality_name, postcode) values (3001, 8001, '12 High St', 'Springvale', '3171'), (3002, 8002, '14 High St', 'Springvale', '3171'), (3003, 8003, '16 High St', 'Springvale', '3171');");
        string result = Run("ws_portal", "ws_get_portal_services_list", "jo@home.net", "pw1", "A", "", "type_key=ADDR;type_code=1;type_text=OWN;name_ctr=7001");
        Assert.Contains("pr_assoc_details.assoc_details[1].data3 = 3001", result);
        Assert.Contains("pr_assoc_details.assoc_details[2].data3 = 3002", result);
        Assert.DoesNotContain("assoc_details[3]", result);   // the link that ended in 2001
    }

    [Fact]
    public void J80_portal_association_list_of_a_name_linked_to_another_user_is_not_shown()
    {
        PortalUser("al@home.net", "pw2", 502, "P-AL");
        Sql("insert into sr_portal_link (portal_id, service_name, link_key, active_ind) values ('P-JO', 'PROPERTY', '7001', 'Y')");
        PropSql(@"insert into nucassociation (association_type, key1, key2) values ('OWN', '7001', '3001');
insert into nucaddress (address_ctr, property_no, address_detail) values (3001, 8001, '12 High St');");
        string result = Run("ws_portal", "ws_get_portal_services_list", "al@home.net", "pw2", "A", "", "type_key=ADDR;type_code=1;type_text=OWN;name_ctr=7001");
        Assert.DoesNotContain("assoc_details[1]", result);
    }
}
