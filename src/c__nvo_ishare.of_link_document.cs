/*
 * Registers a service request with a document-management web service and links a document to it,
 * reporting the outcome in a c__ws_result. of_link_document first asks of_chk_available whether to
 * go on. It then reads the request's codes and time from sr_requests and turns each code into a
 * display name through the lookup tables. When the DocMgmt UseCRMREQUEST setting is "Y" it POSTs
 * an XML record describing the request, and when doc_id is non-empty it PUTs a second record tying
 * that document to the request number. Each response is scanned for error markers, and the first
 * error found ends the method with status -1.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
    public partial class c__nvo_ishare : PBNonVisualObject {
        
        /// <summary>
        /// Takes the request id as text and keeps it in two forms: the raw text goes into the
        /// request record's key, name and RequestNo, while the parsed number drives the SQL lookup
        /// and the link record. On success it returns window_rtn_ws_result untouched, so the caller
        /// sees whatever status and message c__ws_result starts with.
        /// </summary>
        [PBFunction("of_link_document", PBModifier.Public, PBFunctionType.Function)] 
        public virtual c__ws_result of_link_document(PBString user_id, PBString request_id, PBString doc_id) {
            // TYPE variable declarations...
            PBLong request_id_l = PBLong.DefaultValue;
            PBLong r = PBLong.DefaultValue;
            PBString service = PBString.DefaultValue;
            PBString request = PBString.DefaultValue;
            PBString function = PBString.DefaultValue;
            PBString service_name = PBString.DefaultValue;
            PBString request_name = PBString.DefaultValue;
            PBString function_name = PBString.DefaultValue;
            PBString objective_webservice_url = PBString.DefaultValue;
            PBString rand = PBString.DefaultValue;
            PBString use_crmrequest = PBString.DefaultValue;
            PBString metadata = PBString.DefaultValue;
            PBString creation_date = PBString.DefaultValue;
            PBString cred = PBString.DefaultValue;
            PBString result = PBString.DefaultValue;
            PBString dummy_val = PBString.DefaultValue;
            PBDateTime request_time = PBDateTime.DefaultValue;
            c__ws_result ws_result = (c__ws_result)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
            // Every value the caller sees comes from this second instance; ws_result only holds
            // the availability check, and its message is copied across when that check fails.
            c__ws_result window_rtn_ws_result = (c__ws_result)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

            // of_chk_available is virtual, so a derived class can report the service as
            // unavailable; any status other than 0 skips all database and web work and goes to the
            // else branch.
            ws_result = PBSystemFunctions.PBClone(this.of_chk_available());
            if (ws_result.ws_status == new PBInt(0)) {
                // The numeric form is used both as the SQL argument and in the link record, while
                // the raw request_id text goes into the request record.
                request_id_l = PBSystemFunctions.Long((PBAny)request_id);

                // The four values are handed to PBSQL.Select through this array and read back from
                // it afterwards, in the same order as the select list: service, request, function,
                // then request_time.
                IPBValue[] request_into = new IPBValue[] {service, request, function, request_time};
                IntPtr rt_this = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                string[] sql_parts = new string[] {
                    "select service_code,request_code,function_code,request_time     from sr_requests    where request_id = ",
                    " "};
                IPBValue[] sql_args = new IPBValue[] {request_id_l};
                DBStatement statement = new DBStatement(sql_parts, sql_args);
                DBOutputVarInfo[] outputs = new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)};
                statement = new DBStatement(statement, outputs);
                PBDataType[] into_types = new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime};
                // The select runs on the application's sqlca transaction, and its result is never
                // checked, so a missing request row simply leaves whatever PBSQL.Select puts into
                // the four values.
                PBSQL.Select(rt_this, statement, new IPBValue[] {request_id_l}, request_into, into_types, c__traveller.GetCurrentApplication().sqlca);
                service = (PBString) request_into[0];
                request = (PBString) request_into[1];
                function = (PBString) request_into[2];
                request_time = (PBDateTime) request_into[3];

                // Builds an ISO-style timestamp from the request time, date and time joined by
                // "T", so a time of 14:07:09 ends in "T14:07:09". It is used only as the
                // CreationDate property of the request record.
                creation_date = PBSystemFunctions.String((PBAny)PBSystemFunctions.Date((PBAny)request_time), new PBString("yyyy-mm-dd")) + new PBString("T") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)request_time), new PBString("hh:mm:ss"));

                IPBValue[] service_into = new IPBValue[] {service_name};
                rt_this = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                sql_parts = new string[] {
                    "select service_name     from sr_service_types    where service_code = ",
                    " "};
                sql_args = new IPBValue[] {service};
                statement = new DBStatement(sql_parts, sql_args);
                outputs = new DBOutputVarInfo[] {new DBOutputVarInfo(false)};
                statement = new DBStatement(statement, outputs);
                into_types = new PBDataType[] {PBDataType.String};
                PBSQL.Select(rt_this, statement, new IPBValue[] {service}, service_into, into_types, c__traveller.GetCurrentApplication().sqlca);
                service_name = (PBString) service_into[0];
                // A null name becomes an empty string so the later escaping, concatenation and
                // emptiness checks work on text; the same normalisation follows the request-name
                // and function-name lookups.
                if ((bool)PBSystemFunctions.IsNull((PBAny)service_name)) {
                    service_name = new PBString("");
                }

                // The request name is keyed by both service_code and request_code, so the same
                // request code can carry different names under different services.
                IPBValue[] request_name_into = new IPBValue[] {request_name};
                rt_this = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                sql_parts = new string[] {
                    "select request_name     from sr_request_types    where service_code = ",
                    "    and request_code = ",
                    " "};
                sql_args = new IPBValue[] {service, request};
                statement = new DBStatement(sql_parts, sql_args);
                outputs = new DBOutputVarInfo[] {new DBOutputVarInfo(false)};
                statement = new DBStatement(statement, outputs);
                into_types = new PBDataType[] {PBDataType.String};
                PBSQL.Select(rt_this, statement, new IPBValue[] {service, request}, request_name_into, into_types, c__traveller.GetCurrentApplication().sqlca);
                request_name = (PBString) request_name_into[0];
                if ((bool)PBSystemFunctions.IsNull((PBAny)request_name)) {
                    request_name = new PBString("");
                }

                // The function code is optional; when it is null or empty the sr_request_fncts
                // lookup is skipped and the function name is set to empty.
                if (!(((bool)PBSystemFunctions.IsNull((PBAny)function)) || function == new PBString(""))) {
                    IPBValue[] function_into = new IPBValue[] {function_name};
                    rt_this = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    sql_parts = new string[] {
                        "select function_name     from sr_request_fncts    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        " "};
                    sql_args = new IPBValue[] {service, request, function};
                    statement = new DBStatement(sql_parts, sql_args);
                    outputs = new DBOutputVarInfo[] {new DBOutputVarInfo(false)};
                    statement = new DBStatement(statement, outputs);
                    into_types = new PBDataType[] {PBDataType.String};
                    PBSQL.Select(rt_this, statement, new IPBValue[] {service, request, function}, function_into, into_types, c__traveller.GetCurrentApplication().sqlca);
                    function_name = (PBString) function_into[0];
                    if ((bool)PBSystemFunctions.IsNull((PBAny)function_name)) {
                        function_name = new PBString("");
                    }
                } else {
                    function_name = new PBString("");
                }

                // Ampersand must be escaped first; escaping it after the other characters would
                // turn "&lt;" into "&amp;lt;". The three names are escaped because they go into
                // XML element text, while request_id and doc_id are inserted unescaped.
                service_name = c__f_global_replace.f_global_replace(service_name, new PBString("&"), new PBString("&amp;"));
                service_name = c__f_global_replace.f_global_replace(service_name, new PBString("<"), new PBString("&lt;"));
                service_name = c__f_global_replace.f_global_replace(service_name, new PBString(">"), new PBString("&gt;"));
                service_name = c__f_global_replace.f_global_replace(service_name, new PBString("'"), new PBString("&apos;"));
                service_name = c__f_global_replace.f_global_replace(service_name, new PBString("\""), new PBString("&quot;"));
                request_name = c__f_global_replace.f_global_replace(request_name, new PBString("&"), new PBString("&amp;"));
                request_name = c__f_global_replace.f_global_replace(request_name, new PBString("<"), new PBString("&lt;"));
                request_name = c__f_global_replace.f_global_replace(request_name, new PBString(">"), new PBString("&gt;"));
                request_name = c__f_global_replace.f_global_replace(request_name, new PBString("'"), new PBString("&apos;"));
                request_name = c__f_global_replace.f_global_replace(request_name, new PBString("\""), new PBString("&quot;"));
                function_name = c__f_global_replace.f_global_replace(function_name, new PBString("&"), new PBString("&amp;"));
                function_name = c__f_global_replace.f_global_replace(function_name, new PBString("<"), new PBString("&lt;"));
                function_name = c__f_global_replace.f_global_replace(function_name, new PBString(">"), new PBString("&gt;"));
                function_name = c__f_global_replace.f_global_replace(function_name, new PBString("'"), new PBString("&apos;"));
                function_name = c__f_global_replace.f_global_replace(function_name, new PBString("\""), new PBString("&quot;"));
                // The base URL comes from the WebServer key of the DocMgmt ini section, falling
                // back to a built-in host, and both web calls go to its /metadata path.
                objective_webservice_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebServer"), new PBString("docserver.example")) + new PBString("/metadata");
                // Rand(32700) gives a number from 1 to 32700, which is added as a dummyVal query
                // parameter so the URL varies from call to call.
                rand = PBSystemFunctions.String((PBAny)PBSystemFunctions.Rand((PBLong)new PBInt(32700)));
                if (!((bool)PBSystemFunctions.IsNull((PBAny)rand)) && rand != new PBString("")) {
                    objective_webservice_url = objective_webservice_url + new PBString("?dummyVal=") + rand;
                }

                // Any value other than "Y", including the default "N", skips the request record
                // and its POST, and only the document link below is attempted.
                use_crmrequest = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("UseCRMREQUEST"), new PBString("N"));
                // Builds the Service, Request and Function properties. A non-empty name goes
                // inside urn:value, and an empty one produces a self-closing urn:value element, so
                // each of the three properties is always present.
                if (service_name != new PBString("")) {
                    dummy_val = dummy_val + new PBString("<urn:property name=\"Service\">") + new PBString("<urn:value>") + service_name + new PBString("</urn:value>") + new PBString("</urn:property>");
                } else {
                    dummy_val = dummy_val + new PBString("<urn:property name=\"Service\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
                }

                if (request_name != new PBString("")) {
                    dummy_val = dummy_val + new PBString("<urn:property name=\"Request\">") + new PBString("<urn:value>") + request_name + new PBString("</urn:value>") + new PBString("</urn:property>");
                } else {
                    dummy_val = dummy_val + new PBString("<urn:property name=\"Request\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
                }

                if (function_name != new PBString("")) {
                    dummy_val = dummy_val + new PBString("<urn:property name=\"Function\">") + new PBString("<urn:value>") + function_name + new PBString("</urn:value>") + new PBString("</urn:property>");
                } else {
                    dummy_val = dummy_val + new PBString("<urn:property name=\"Function\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
                }

                // The request record keys the object by request_id. It carries Name ("Request "
                // plus the id), CreationDate, the three properties built above and RequestNo, all
                // under requestType CRMREQUEST.
                if (use_crmrequest == new PBString("Y")) {
                    metadata = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"CRMREQUEST\">") + new PBString("<urn:object key=\"") + request_id + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"Name\">") + new PBString("<urn:value>") + new PBString("Request ") + request_id + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("<urn:property name=\"CreationDate\">") + new PBString("<urn:value>") + creation_date + new PBString("</urn:value>") + new PBString("</urn:property>") + dummy_val + new PBString("<urn:property name=\"RequestNo\">") + new PBString("<urn:value>") + request_id + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:metadataRequest>");

                    // POST creates the request record on the server. cred is passed unchanged from
                    // its declared default, and "DOCUMENT" and the empty last argument are passed
                    // as given to f_rs_web_service.
                    result = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), objective_webservice_url, cred, metadata, new PBString("DOCUMENT"), new PBString(""));

                    // Pos returns 0 when the marker is absent, so the second marker is searched
                    // only when the first is missing, and r ends up positive if the response
                    // contains either marker.
                    r = PBSystemFunctions.Pos(result, new PBString("<urn:failure"));
                    if (r == new PBInt(0)) {
                        r = PBSystemFunctions.Pos(result, new PBString("<tns:errorResult"));
                    }

                    // When the request record fails, the whole raw response is appended to the
                    // message and the method returns at once, so the document link below is never
                    // tried.
                    if (r > new PBInt(0)) {
                        window_rtn_ws_result.ws_status = new PBInt(- 1);
                        window_rtn_ws_result.ws_message = new PBString("Error - linking new document to Objective: ") + result;
                        return window_rtn_ws_result;
                    }
                }

                // An empty doc_id means there is nothing to link, and the method ends after the
                // request record (or after nothing at all, when UseCRMREQUEST is not "Y").
                if (doc_id != new PBString("")) {
                    metadata = new PBString("");
                    result = new PBString("");

                    // The link record keys the object by doc_id under requestType LINKDATA and
                    // sets only RequestNo. Here RequestNo is the parsed number turned back into
                    // text, not the raw request_id used in the request record.
                    metadata = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"LINKDATA\">") + new PBString("<urn:object key=\"") + doc_id + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"RequestNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)request_id_l) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:metadataRequest>");

                    // PUT updates the existing document's metadata rather than creating an object,
                    // and its response is checked for the same two error markers as the POST.
                    result = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), objective_webservice_url, cred, metadata, new PBString("DOCUMENT"), new PBString(""));

                    r = PBSystemFunctions.Pos(result, new PBString("<urn:failure"));
                    if (r == new PBInt(0)) {
                        r = PBSystemFunctions.Pos(result, new PBString("<tns:errorResult"));
                    }

                    if (r > new PBInt(0)) {
                        window_rtn_ws_result.ws_status = new PBInt(- 1);
                        window_rtn_ws_result.ws_message = new PBString("Error linking Objective document: ") + result;
                        return window_rtn_ws_result;
                    }
                }
            } else {
                // Only the availability check's message is passed on; its own status is replaced
                // by -1 whatever value it had.
                window_rtn_ws_result.ws_status = new PBInt(- 1);
                window_rtn_ws_result.ws_message = ws_result.ws_message;
            }

            return window_rtn_ws_result;
        }
        
        /// <summary>
        /// As written here this always reports status 0 with the message "Success", so
        /// of_link_document goes on to the lookups unless a derived class overrides it.
        /// </summary>
        [PBFunction("of_chk_available", PBModifier.Public, PBFunctionType.Function)] 
        public virtual c__ws_result of_chk_available() {
            c__ws_result ws_result = (c__ws_result)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

            ws_result.ws_status = new PBInt(0);
            ws_result.ws_message = new PBString("Success");
            return ws_result;
        }
    }
