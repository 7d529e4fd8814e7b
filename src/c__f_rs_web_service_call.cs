/*
 * Sends one synchronous HTTP request through a COM XMLHTTP object and returns the server's
 * response text or an error text. The parameter structure supplies the method, URL, query
 * arguments, XML body, integration type, service name and an optional document blob. The
 * integration type chooses which settings are read, and those settings decide which headers the
 * GET, POST, PUT or DELETE branch sets before it calls send. Afterwards, status codes of 300 or
 * more and runtime errors are folded into the returned text, and responses judged failed are
 * appended to a log file named after the type.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("f_rs_web_service_call", Sybase.PowerBuilder.PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_web_service_call : Sybase.PowerBuilder.PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_web_service_call", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static Sybase.PowerBuilder.PBString f_rs_web_service_call(c__st_rs_web_service a_params)
    {
        Sybase.PowerBuilder.PBLong llxmlsize = PBLong.DefaultValue;
        // Holds the result of connecting the COM object and, later, the result of each call to the
        // Base64 converter; a negative converter result ends the call early.
        Sybase.PowerBuilder.PBLong llosetglobal = PBLong.DefaultValue;
        // Receives the HTTP status after send and is tested again in the logging block, so it must
        // hold the last status read when control reaches the log test.
        Sybase.PowerBuilder.PBLong llrc = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBInt lif = PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString ls_mode = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_url = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_arguments = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_xml = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_response = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_statustext = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_url_args = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_contenttype = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_displayxml = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_logentry = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_logfile = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_asset_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_url_mgmt_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_errlog = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_xmlobject = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_debugon = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_password = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_authen_string = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_xmlhdr = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_authenheader = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_web_service = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_authen_flag = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_usexmlserv = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_base64_auth = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_error_trace = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_authen_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_responseheader = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_proxy = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_filename = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_contentlength = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_upto = PBString.DefaultValue;
        // Starts false and is set true only for GIS, DORSARIX and ASSET types other than "T1 WORK
        // REQUEST"; the POST branch uses it to decide whether a SOAPAction header is sent, so
        // DOCUMENT and unmatched types never send one.
        Sybase.PowerBuilder.PBBoolean lb_content_length = new Sybase.PowerBuilder.PBBoolean(false);
        Sybase.PowerBuilder.PBBoolean lb_diff_xmlserv = PBBoolean.DefaultValue;
        // Holds the "user:password" bytes before they are passed by reference to the Base64
        // converter.
        Sybase.PowerBuilder.PBBlob lblb_base64 = PBBlob.DefaultValue;
        // Starts as the caller's document and is sent as the PUT body for ECM uploads when no XML
        // is given; for an ECM "VIEW" GET it is overwritten with the downloaded response body.
        Sybase.PowerBuilder.PBBlob lblb_savefile = PBBlob.DefaultValue;
        c__st_rs_web_service lstr_params = (c__st_rs_web_service)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));
        // Stays null until it is created inside the try block, so nothing before that point may
        // use it.
        Sybase.PowerBuilder.PBOleObject ole_3 = null;
        // Filled only in the outer catch, where its message and line number are copied into the
        // response.
        Sybase.PowerBuilder.PBRuntimeError lre_error = null;

        // Unpacks the cloned parameters into locals; everything after this reads the locals, not
        // a_params.
        lstr_params = Sybase.PowerBuilder.PBSystemFunctions.PBClone(a_params);
        ls_mode = lstr_params.a_mode;
        ls_url = lstr_params.a_url;
        ls_arguments = lstr_params.a_arguments;
        ls_xml = lstr_params.a_xml;
        ls_type = lstr_params.a_type;
        ls_web_service = lstr_params.a_web_service;
        // AssignFrom puts the caller's blob into the local, which feeds the ECM PUT upload later
        // in the call.
        lblb_savefile.AssignFrom(lstr_params.a_document);
        // Starts the header record empty so that the POST branch can append to it with +=.
        ls_xmlhdr = new Sybase.PowerBuilder.PBString("");

        // A null service name would make later concatenations null, for example the SOAPAction
        // prefix plus the name, so it is replaced with an empty string first.
        if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_web_service))
        {
            ls_web_service = new Sybase.PowerBuilder.PBString("");
        }

        lb_diff_xmlserv = new Sybase.PowerBuilder.PBBoolean(true);

        // The type is compared after Upper, so "gis", "Gis" and "GIS" all choose this branch. A
        // type that matches none of the four reads no settings, so its content type, object name
        // and debug flag keep their default values.
        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("GIS"))
        {
            lb_content_length = new Sybase.PowerBuilder.PBBoolean(true);
            // Each read passes a group, a key and a fallback; GIS uses its own group, with "N" for
            // flags, "text/xml" for the content type and "Msxml2.XMLHTTP.4.0" for the COM object
            // name.
            ls_debugon = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("GIS"), new Sybase.PowerBuilder.PBString("DebugOn"), new Sybase.PowerBuilder.PBString("N"));
            ls_contenttype = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("GIS"), new Sybase.PowerBuilder.PBString("WebRequestHeader"), new Sybase.PowerBuilder.PBString("text/xml"));
            ls_errlog = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("GIS"), new Sybase.PowerBuilder.PBString("LogError"), new Sybase.PowerBuilder.PBString("N"));
            ls_xmlobject = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("GIS"), new Sybase.PowerBuilder.PBString("XMLObject"), new Sybase.PowerBuilder.PBString("Msxml2.XMLHTTP.4.0"));
        }
        else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT"))
        {
            // The System value chosen here (compared later in upper case against "ECM" and
            // "ISHARE") decides the credential keys, the extra headers and the log file name for
            // DOCUMENT calls.
            ls_url_mgmt_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString("None"));
            ls_debugon = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DebugOn"), new Sybase.PowerBuilder.PBString("N"));
            ls_contenttype = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("WebRequestHeader"), new Sybase.PowerBuilder.PBString("text/xml"));
            ls_errlog = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("LogError"), new Sybase.PowerBuilder.PBString("N"));
            ls_xmlobject = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("XMLObject"), new Sybase.PowerBuilder.PBString("Msxml2.XMLHTTP.4.0"));
            // Only this branch sets the authentication flag and scheme, so the scheme read here,
            // "Basic" by default, is the word placed before the encoded credentials in every
            // Authorization header.
            ls_authen_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("UseWebAuthentication"), new Sybase.PowerBuilder.PBString("N"));
            ls_authen_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("WebAuthenticationType"), new Sybase.PowerBuilder.PBString("Basic"));
        }
        else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DORSARIX"))
        {
            // Reads the same DocMgmt settings as DOCUMENT, except the authentication keys, but
            // turns on the SOAPAction header for POST.
            lb_content_length = new Sybase.PowerBuilder.PBBoolean(true);
            ls_url_mgmt_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("System"), new Sybase.PowerBuilder.PBString("None"));
            ls_debugon = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DebugOn"), new Sybase.PowerBuilder.PBString("N"));
            ls_contenttype = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("WebRequestHeader"), new Sybase.PowerBuilder.PBString("text/xml"));
            ls_errlog = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("LogError"), new Sybase.PowerBuilder.PBString("N"));
            ls_xmlobject = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("XMLObject"), new Sybase.PowerBuilder.PBString("Msxml2.XMLHTTP.4.0"));
        }
        else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("ASSET"))
        {
            // ASSETTYPE comes from the APPLICATION group and defaults to an empty string; it is
            // read before the Asset settings because it decides the SOAPAction flag and, later,
            // the extra Accept headers for "REFLECT".
            ls_asset_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("APPLICATION"), new Sybase.PowerBuilder.PBString("ASSETTYPE"), new Sybase.PowerBuilder.PBString(""));

            // Only the exact value "T1 WORK REQUEST", in any case, turns SOAPAction off; every
            // other asset type, including an empty one, turns it on.
            if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_asset_type) == new Sybase.PowerBuilder.PBString("T1 WORK REQUEST"))
            {
                lb_content_length = new Sybase.PowerBuilder.PBBoolean(false);
            }
            else
            {
                lb_content_length = new Sybase.PowerBuilder.PBBoolean(true);
            }

            ls_debugon = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("DebugOn"), new Sybase.PowerBuilder.PBString("N"));
            ls_contenttype = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("WebRequestHeader"), new Sybase.PowerBuilder.PBString("text/xml"));
            ls_errlog = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("LogError"), new Sybase.PowerBuilder.PBString("N"));
            ls_xmlobject = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("XMLObject"), new Sybase.PowerBuilder.PBString("Msxml2.XMLHTTP.4.0"));
            // The SoapHeader value becomes the prefix of the SOAPAction header on POST; an empty
            // value makes the header the literal pair of quotes.
            ls_authenheader = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("SoapHeader"), new Sybase.PowerBuilder.PBString(""));
            // Only the ASSET branch reads XMLProxy, so only ASSET calls can reach the setproxy
            // calls in the request branches.
            ls_proxy = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("XMLProxy"), new Sybase.PowerBuilder.PBString(""));

            ls_usexmlserv = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("UseXMLServ"), new Sybase.PowerBuilder.PBString("N"));

            // When UseXMLServ is exactly "Y", the XMLObject setting is ignored and the object name
            // is fixed to "Msxml2.XMLHTTP.4.0".
            if (ls_usexmlserv == new Sybase.PowerBuilder.PBString("Y"))
            {
                ls_xmlobject = new Sybase.PowerBuilder.PBString("Msxml2.XMLHTTP.4.0");
            }
        }

        // Sets logging on for every call, whatever LogError held, so the final block writes an
        // entry whenever its failure test passes.
        ls_errlog = new Sybase.PowerBuilder.PBString("Y");
        // Measures the body in UTF-8 bytes, not characters, because this value is sent as
        // Content-Length; for example "<a>é</a>" is 8 characters but 9 bytes, since "é" takes two
        // bytes.
        llxmlsize = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_xml, new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.UTF8)));

        // The outer try catches PowerBuilder runtime errors and turns them into response text, so
        // the function returns a string instead of raising them.
        try
        {
            // The inner try covers the whole request sequence from creating the COM object to
            // disconnecting it.
            try
            {
                // Creates the PowerBuilder OLE wrapper in the current web session; it has no COM
                // object until connectToNewObject runs.
                ole_3 = (Sybase.PowerBuilder.PBOleObject)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBOleObject));
                // Binds the wrapper to the COM class named by ls_xmlobject, so every later open,
                // setrequestheader, send and property read goes to that object.
                llosetglobal = ole_3.connectToNewObject(ls_xmlobject);

                // Modes are compared exactly, without Upper, so "get" or "Get" matches none of the
                // four branches; in that case no request is sent and the object is only
                // disconnected.
                if (ls_mode == new Sybase.PowerBuilder.PBString("GET"))
                {
                    // The arguments are appended with no separator, so the caller must include any
                    // "?" or "&"; for example "/svc" plus "?id=5" gives "/svc?id=5".
                    ls_url_args = ls_url + ls_arguments;

                    if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL/ARGS")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL: ") + ls_url + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Args: ") + ls_arguments + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("URL/ARGS: ") + ls_url + ls_arguments), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation)));
                    }

                    // Only the DOCUMENT branch reads UseWebAuthentication, so GIS, DORSARIX and
                    // ASSET calls never send an Authorization header. The scheme word also comes
                    // from the DOCUMENT settings and defaults to "Basic".
                    if (ls_authen_flag == new Sybase.PowerBuilder.PBString("Y"))
                    {
                        // ECM systems take their credentials from the ECMCMISUser and
                        // ECMCMISPassword keys; every other DOCUMENT system uses UserId and
                        // Password.
                        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                        {
                            ls_authen_string = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("ECMCMISUser"), new Sybase.PowerBuilder.PBString(""));
                            ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("ECMCMISPassword"), new Sybase.PowerBuilder.PBString(""));

                        }
                        else
                        {
                            ls_authen_string = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("UserId"), new Sybase.PowerBuilder.PBString(""));
                            ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("Password"), new Sybase.PowerBuilder.PBString(""));

                        }

                        // The call is refused only when both values are empty; a UserId "u" with
                        // an empty password still continues and sends "u:" as the credential.
                        if (ls_authen_string == new Sybase.PowerBuilder.PBString("") && ls_password == new Sybase.PowerBuilder.PBString(""))
                        {
                            // Returning here happens before open is called, so no request is made
                            // and the log block below is not reached.
                            return new Sybase.PowerBuilder.PBString("Error - Web Authentication is required, please check if a valid UserId and Password has been provided in System Settings >> Integration >> Document.");
                        }

                        // Joins user and password with a colon and turns them into ANSI bytes; for
                        // example "u" and "p" become the three bytes of "u:p".
                        lblb_base64.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_authen_string + new Sybase.PowerBuilder.PBString(":") + ls_password, new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.ANSI)));
                        // Mode "E" fills ls_base64_auth from the blob; a negative result returns
                        // the converter's error trace to the caller instead of sending the
                        // request.
                        llosetglobal = c__f_rs_base64_converter.f_rs_base64_converter(new Sybase.PowerBuilder.PBString("E"), ref ls_base64_auth, ref lblb_base64, ref ls_error_trace);

                        if (llosetglobal < new Sybase.PowerBuilder.PBInt(0))
                        {
                            return new Sybase.PowerBuilder.PBString("Error convering UserID and Password to Base64.\r\n") + ls_error_trace;
                        }

                        // The third argument false opens the request synchronously, so send blocks
                        // and the status and response text read right after it are final. Request
                        // headers can be set only after open, which is why the Authorization
                        // header follows it.
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("GET"), ls_url_args, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);
                        // The header value is the scheme, a space and the encoded text, for
                        // example "Basic " followed by the output for "u:p".
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Authorization"), ls_authen_type + new Sybase.PowerBuilder.PBString(" ") + ls_base64_auth), Sybase.PowerBuilder.PBBoolean.True);

                    }
                    else
                    {
                        // Without authentication the request is opened the same way, with the same
                        // synchronous flag and URL.
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("GET"), ls_url_args, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);

                    }

                    // The proxy is applied only when the setting is neither null nor empty; the
                    // first argument, 2, is passed to setproxy as it stands.
                    if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_proxy)) && ls_proxy != new Sybase.PowerBuilder.PBString(""))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setproxy"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBInt(2), ls_proxy), Sybase.PowerBuilder.PBBoolean.True);

                    }

                    // For ISHARE and ECM document systems the configured content type is sent as
                    // Accept, describing the expected reply, since a GET has no body; all other
                    // types send it as Content-Type.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ISHARE") || Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM")))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept"), ls_contenttype), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Type"), ls_contenttype), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    // ECM asks for keep-alive; otherwise a Close header is sent only when the
                    // object name is exactly "Microsoft.XMLHTTP", so the default
                    // "Msxml2.XMLHTTP.4.0" sends no Connection header.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Connection"), new Sybase.PowerBuilder.PBString("keep-alive")), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else if (ls_xmlobject == new Sybase.PowerBuilder.PBString("Microsoft.XMLHTTP"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Connection"), new Sybase.PowerBuilder.PBString("Close")), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    // ECM GET requests carry a fixed User-Agent string, fixed encoding, language
                    // and no-cache headers, and a fixed Host value, whatever host the URL names.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("User-Agent"), new Sybase.PowerBuilder.PBString("OpenCMIS-Workbench/1.0.0 Apache-Chemistry-OpenCMIS/1.0.0 (Java 1.8.0_111; Windows 7 6.1)")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept-Encoding"), new Sybase.PowerBuilder.PBString("gzip,deflate")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept-Language"), new Sybase.PowerBuilder.PBString("en")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Cache-Control"), new Sybase.PowerBuilder.PBString("no-cache")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Pragma"), new Sybase.PowerBuilder.PBString("no-cache")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Host"), new Sybase.PowerBuilder.PBString("docserver.example")), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    // Sends with no body; because the request was opened synchronously, this call
                    // returns only after the response has arrived.
                    ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(), Sybase.PowerBuilder.PBBoolean.True);
                    // The status text, numeric status and response text are read from the object
                    // right after send; the numeric status drives the error handling below.
                    ls_statustext = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("statustext"), Sybase.PowerBuilder.PBBoolean.True]));
                    llrc = ((Sybase.PowerBuilder.PBLong)(ole_3[new Sybase.PowerBuilder.PBString("status"), Sybase.PowerBuilder.PBBoolean.True]));
                    ls_response = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("responsetext"), Sybase.PowerBuilder.PBBoolean.True]));

                    // Only an ECM GET whose service name is exactly "VIEW" (case-sensitive, unlike
                    // the type) is treated as a file download.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM") && ls_web_service == new Sybase.PowerBuilder.PBString("VIEW"))
                    {
                        // The raw response body is taken as a blob, because binary content would
                        // not survive as response text.
                        lblb_savefile.AssignFrom(((Sybase.PowerBuilder.PBBlob)(ole_3[new Sybase.PowerBuilder.PBString("responsebody"), Sybase.PowerBuilder.PBBoolean.True])));
                        // Encodes the downloaded bytes in mode "E" straight into ls_response,
                        // replacing the text response read above.
                        llosetglobal = c__f_rs_base64_converter.f_rs_base64_converter(new Sybase.PowerBuilder.PBString("E"), ref ls_response, ref lblb_savefile, ref ls_error_trace);
                        // The file name comes from the X-Filename response header and, when
                        // present, is put in front of the encoded content.
                        ls_responseheader = ((Sybase.PowerBuilder.PBString)(ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("getresponseheader"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("X-Filename")), Sybase.PowerBuilder.PBBoolean.True)));

                        if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_responseheader)) && ls_responseheader != new Sybase.PowerBuilder.PBString(""))
                        {
                            // The name and content are joined with a pipe, for example "a.pdf"
                            // gives "a.pdf|" followed by the encoded bytes, so callers split on
                            // the first "|".
                            ls_response = ls_responseheader + new Sybase.PowerBuilder.PBString("|") + ls_response;
                        }

                        ls_contentlength = ((Sybase.PowerBuilder.PBString)(ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("getresponseheader"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Length")), Sybase.PowerBuilder.PBBoolean.True)));
                    }

                    // Any status of 300 or more counts as failure; for example a 404 with body
                    // "Not found" is returned as "errorResult Not found". For an ECM "VIEW" the
                    // prefix comes before the file name.
                    if (llrc >= new Sybase.PowerBuilder.PBInt(300))
                    {
                        if (lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false) && ls_debugon == new Sybase.PowerBuilder.PBString("Y"))
                        {
                            Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("GET Request Failed")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString(" <tns:errorResult Error>") + new Sybase.PowerBuilder.PBString("Status Code: ") + Sybase.PowerBuilder.PBSystemFunctions.String(llrc) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Response: ") + ls_response), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation)));
                        }

                        ls_response = new Sybase.PowerBuilder.PBString("errorResult ") + ls_response;
                    }

                    if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("GET Response")), (Sybase.PowerBuilder.PBAny)(ls_response), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation)));
                    }
                }
                else if (ls_mode == new Sybase.PowerBuilder.PBString("POST"))
                {
                    // POST follows the same sequence as GET (open, optional Authorization, proxy,
                    // headers, send, status) but sends the XML string as the body.
                    if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL/ARGS")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL: ") + ls_url + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("XML: ") + ls_xml), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation)));
                    }

                    // The credential lookup, empty check and encoding match the GET branch
                    // exactly, so a change to one belongs in both.
                    if (ls_authen_flag == new Sybase.PowerBuilder.PBString("Y"))
                    {
                        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                        {
                            ls_authen_string = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("ECMCMISUser"), new Sybase.PowerBuilder.PBString(""));
                            ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("ECMCMISPassword"), new Sybase.PowerBuilder.PBString(""));
                        }
                        else
                        {
                            ls_authen_string = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("UserId"), new Sybase.PowerBuilder.PBString(""));
                            ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("Password"), new Sybase.PowerBuilder.PBString(""));
                        }

                        if (ls_authen_string == new Sybase.PowerBuilder.PBString("") && ls_password == new Sybase.PowerBuilder.PBString(""))
                        {
                            return new Sybase.PowerBuilder.PBString("Error - Web Authentication is required, please check if a valid UserId and Password has been provided in System Settings >> Integration >> Document.");
                        }

                        lblb_base64.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_authen_string + new Sybase.PowerBuilder.PBString(":") + ls_password, new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.ANSI)));
                        llosetglobal = c__f_rs_base64_converter.f_rs_base64_converter(new Sybase.PowerBuilder.PBString("E"), ref ls_base64_auth, ref lblb_base64, ref ls_error_trace);

                        if (llosetglobal < new Sybase.PowerBuilder.PBInt(0))
                        {
                            return new Sybase.PowerBuilder.PBString("Error convering UserID and Password to Base64.\r\n") + ls_error_trace;
                        }

                        // POST opens ls_url alone; a_arguments is not appended in this branch.
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("POST"), ls_url, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Authorization"), ls_authen_type + new Sybase.PowerBuilder.PBString(" ") + ls_base64_auth), Sybase.PowerBuilder.PBBoolean.True);

                    }
                    else
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("POST"), ls_url, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_proxy)) && ls_proxy != new Sybase.PowerBuilder.PBString(""))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setproxy"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBInt(2), ls_proxy), Sybase.PowerBuilder.PBBoolean.True);

                    }

                    // SOAPAction is sent only for GIS, DORSARIX and ASSET types other than "T1
                    // WORK REQUEST". With no SoapHeader setting it is the literal two quote
                    // characters. Otherwise the setting is prefixed to the service name, for
                    // example "urn:svc#" plus "GetAsset" gives "urn:svc#GetAsset".
                    if (lb_content_length == new Sybase.PowerBuilder.PBBoolean(true))
                    {
                        if (ls_authenheader == new Sybase.PowerBuilder.PBString(""))
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("SOAPAction"), new Sybase.PowerBuilder.PBString("\"\"")), Sybase.PowerBuilder.PBBoolean.True);
                            // ls_xmlhdr keeps a readable record of the headers set, shown in the
                            // POST debug message before send.
                            ls_xmlhdr += new Sybase.PowerBuilder.PBString("RequestHeader: SOAPAction: ") + new Sybase.PowerBuilder.PBString("\"\"") + new Sybase.PowerBuilder.PBString("\r\n");
                        }
                        else
                        {
                            ls_authenheader += ls_web_service;
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("SOAPAction"), ls_authenheader), Sybase.PowerBuilder.PBBoolean.True);
                            ls_xmlhdr += new Sybase.PowerBuilder.PBString("RequestHeader: SOAPAction: ") + ls_authenheader + new Sybase.PowerBuilder.PBString("\r\n");
                        }
                    }

                    // The three-way choice gives ISHARE an Accept header, ECM the fixed
                    // "application/cmisquery+xml" content type, and every other type the
                    // configured WebRequestHeader as Content-Type.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ISHARE"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept"), ls_contenttype), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Type"), new Sybase.PowerBuilder.PBString("application/cmisquery+xml")), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Type"), ls_contenttype), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    // Records the configured content type, whichever header was actually set
                    // above.
                    ls_xmlhdr += new Sybase.PowerBuilder.PBString("RequestHeader: Content-Type: ") + ls_contenttype;

                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Connection"), new Sybase.PowerBuilder.PBString("keep-alive")), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else if (ls_xmlobject == new Sybase.PowerBuilder.PBString("Microsoft.XMLHTTP"))
                    {
                        // For "Microsoft.XMLHTTP" the Close header is sent, and Content-Length is
                        // set only when the body has at least one byte, so an empty body sends no
                        // length header.
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Connection"), new Sybase.PowerBuilder.PBString("Close")), Sybase.PowerBuilder.PBBoolean.True);

                        if (llxmlsize > new Sybase.PowerBuilder.PBInt(0))
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Length"), llxmlsize), Sybase.PowerBuilder.PBBoolean.True);
                        }
                    }

                    // Only ASSET calls whose asset type is "REFLECT" in any case ask for XML with
                    // identity encoding.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("ASSET") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_asset_type) == new Sybase.PowerBuilder.PBString("REFLECT"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept"), new Sybase.PowerBuilder.PBString("application/xml")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept-Encoding"), new Sybase.PowerBuilder.PBString("Identity")), Sybase.PowerBuilder.PBBoolean.True);
                        ls_xmlhdr += new Sybase.PowerBuilder.PBString("RequestHeader: Accept: application/xml");
                        ls_xmlhdr += new Sybase.PowerBuilder.PBString("RequestHeader: Accept-Encoding: Identity");
                    }

                    // ECM POST requests get the same fixed headers as ECM GET, plus a broad Accept
                    // list and a Content-Length equal to the UTF-8 byte count, which is sent even
                    // when it is zero.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("User-Agent"), new Sybase.PowerBuilder.PBString("OpenCMIS-Workbench/1.0.0 Apache-Chemistry-OpenCMIS/1.0.0 (Java 1.8.0_111; Windows 7 6.1)")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept-Encoding"), new Sybase.PowerBuilder.PBString("gzip,deflate")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept-Language"), new Sybase.PowerBuilder.PBString("en")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Cache-Control"), new Sybase.PowerBuilder.PBString("no-cache")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Pragma"), new Sybase.PowerBuilder.PBString("no-cache")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Host"), new Sybase.PowerBuilder.PBString("docserver.example")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept"), new Sybase.PowerBuilder.PBString("text/html, image/gif, image/jpeg, *; q=.2, */*; q=.2")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Length"), llxmlsize), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL/ARGS")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL: ") + ls_url + new Sybase.PowerBuilder.PBString("\r\n") + ls_xmlhdr + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("XML: ") + ls_xml), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation)));
                    }

                    // The XML string is passed as the only argument to send and goes out as the
                    // request body.
                    ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(ls_xml), Sybase.PowerBuilder.PBBoolean.True);
                    ls_statustext = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("statustext"), Sybase.PowerBuilder.PBBoolean.True]));
                    llrc = ((Sybase.PowerBuilder.PBLong)(ole_3[new Sybase.PowerBuilder.PBString("status"), Sybase.PowerBuilder.PBBoolean.True]));
                    ls_response = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("responsetext"), Sybase.PowerBuilder.PBBoolean.True]));

                    // Unlike GET, the failure message here does not depend on the debug flag, and
                    // the success message is shown only when the status is below 300.
                    if (llrc >= new Sybase.PowerBuilder.PBInt(300))
                    {
                        if (lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                        {
                            Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("POST Request Failed")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("<tns:errorResult Error>") + new Sybase.PowerBuilder.PBString("Status Code: ") + Sybase.PowerBuilder.PBSystemFunctions.String(llrc) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Response: ") + ls_response));
                        }

                        ls_response = new Sybase.PowerBuilder.PBString("errorResult ") + ls_response;
                    }
                    else if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("POST Response")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("Response: ") + ls_response));
                    }
                }
                else if (ls_mode == new Sybase.PowerBuilder.PBString("PUT"))
                {
                    // PUT follows the same open, authentication and proxy steps as POST, but its
                    // body can be either the XML string or the document blob.
                    if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL/ARGS")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL: ") + ls_url + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("XML: ") + ls_xml), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation)));
                    }

                    if (ls_authen_flag == new Sybase.PowerBuilder.PBString("Y"))
                    {
                        if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                        {
                            ls_authen_string = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("ECMCMISUser"), new Sybase.PowerBuilder.PBString(""));
                            ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("ECMCMISPassword"), new Sybase.PowerBuilder.PBString(""));
                        }
                        else
                        {
                            ls_authen_string = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("UserId"), new Sybase.PowerBuilder.PBString(""));
                            ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("Password"), new Sybase.PowerBuilder.PBString(""));
                        }

                        if (ls_authen_string == new Sybase.PowerBuilder.PBString("") && ls_password == new Sybase.PowerBuilder.PBString(""))
                        {
                            return new Sybase.PowerBuilder.PBString("Error - Web Authentication is required, please check if a valid UserId and Password has been provided in System Settings >> Integration >> Document.");
                        }

                        lblb_base64.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_authen_string + new Sybase.PowerBuilder.PBString(":") + ls_password, new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.ANSI)));
                        llosetglobal = c__f_rs_base64_converter.f_rs_base64_converter(new Sybase.PowerBuilder.PBString("E"), ref ls_base64_auth, ref lblb_base64, ref ls_error_trace);

                        if (llosetglobal < new Sybase.PowerBuilder.PBInt(0))
                        {
                            return new Sybase.PowerBuilder.PBString("Error convering UserID and Password to Base64.\r\n") + ls_error_trace;
                        }

                        // PUT uses ls_url alone, like POST, with the same synchronous open.
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("PUT"), ls_url, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Authorization"), ls_authen_type + new Sybase.PowerBuilder.PBString(" ") + ls_base64_auth), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("PUT"), ls_url, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);

                    }

                    if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_proxy)) && ls_proxy != new Sybase.PowerBuilder.PBString(""))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setproxy"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBInt(2), ls_proxy), Sybase.PowerBuilder.PBBoolean.True);

                    }

                    // ISHARE sends the configured type as Accept, ECM picks a content type from
                    // whether XML was given, and all other types send the configured type as
                    // Content-Type.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ISHARE"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept"), ls_contenttype), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                    {
                        // With XML present the ECM request is an atom entry; with no XML the body
                        // is the document blob and is labelled "text/plain".
                        if (ls_xml != new Sybase.PowerBuilder.PBString(""))
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Type"), new Sybase.PowerBuilder.PBString("application/atom+xml;type=entry")), Sybase.PowerBuilder.PBBoolean.True);
                        }
                        else
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Type"), new Sybase.PowerBuilder.PBString("text/plain")), Sybase.PowerBuilder.PBBoolean.True);
                        }
                    }
                    else
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Type"), ls_contenttype), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    // This test is separate from the ECM test, so the Close and Content-Length
                    // headers depend only on the object name and the XML byte count.
                    if (ls_xmlobject == new Sybase.PowerBuilder.PBString("Microsoft.XMLHTTP"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Connection"), new Sybase.PowerBuilder.PBString("Close")), Sybase.PowerBuilder.PBBoolean.True);

                        if (llxmlsize > new Sybase.PowerBuilder.PBInt(0))
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Length"), llxmlsize), Sybase.PowerBuilder.PBBoolean.True);

                        }
                    }

                    // ECM PUT requests get the same fixed headers as ECM POST except
                    // Content-Length, plus keep-alive.
                    if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("DOCUMENT") && Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_url_mgmt_type) == new Sybase.PowerBuilder.PBString("ECM"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("User-Agent"), new Sybase.PowerBuilder.PBString("OpenCMIS-Workbench/1.0.0 Apache-Chemistry-OpenCMIS/1.0.0 (Java 1.8.0_111; Windows 7 6.1)")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept-Encoding"), new Sybase.PowerBuilder.PBString("gzip,deflate")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept-Language"), new Sybase.PowerBuilder.PBString("en")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Cache-Control"), new Sybase.PowerBuilder.PBString("no-cache")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Pragma"), new Sybase.PowerBuilder.PBString("no-cache")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Host"), new Sybase.PowerBuilder.PBString("docserver.example")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Accept"), new Sybase.PowerBuilder.PBString("text/html, image/gif, image/jpeg, *; q=.2, */*; q=.2")), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Connection"), new Sybase.PowerBuilder.PBString("keep-alive")), Sybase.PowerBuilder.PBBoolean.True);

                        // A non-empty service name is used as the upload file name, for example
                        // "a.pdf" gives "attachment; filename=a.pdf", and the transfer is marked
                        // as chunked.
                        if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_web_service)) && ls_web_service != new Sybase.PowerBuilder.PBString(""))
                        {
                            ls_filename = new Sybase.PowerBuilder.PBString("attachment; filename=") + ls_web_service;
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Disposition"), ls_filename), Sybase.PowerBuilder.PBBoolean.True);
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Transfer-Encoding"), new Sybase.PowerBuilder.PBString("chunked")), Sybase.PowerBuilder.PBBoolean.True);

                        }

                        // An ECM PUT sends the XML when there is any; otherwise it sends the
                        // document blob, but only when that blob is not null.
                        if (ls_xml != new Sybase.PowerBuilder.PBString(""))
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(ls_xml), Sybase.PowerBuilder.PBBoolean.True);

                        }
                        else
                        {
                            if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lblb_savefile)))
                            {
                                ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(lblb_savefile), Sybase.PowerBuilder.PBBoolean.True);

                            }
                        }
                    }
                    else
                    {
                        // Other types send no body when the XML is empty and the XML string
                        // otherwise.
                        if (ls_xml == new Sybase.PowerBuilder.PBString(""))
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(), Sybase.PowerBuilder.PBBoolean.True);
                        }
                        else
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(ls_xml), Sybase.PowerBuilder.PBBoolean.True);
                        }
                    }

                    // The status and response are read after whichever send ran in this branch.
                    ls_statustext = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("statustext"), Sybase.PowerBuilder.PBBoolean.True]));
                    llrc = ((Sybase.PowerBuilder.PBLong)(ole_3[new Sybase.PowerBuilder.PBString("status"), Sybase.PowerBuilder.PBBoolean.True]));
                    ls_response = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("responsetext"), Sybase.PowerBuilder.PBBoolean.True]));

                    // The failure and success handling here matches POST, with its own message
                    // titles.
                    if (llrc >= new Sybase.PowerBuilder.PBInt(300))
                    {
                        if (lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                        {
                            Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("PUT Request Failed")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("<tns:errorResult Error>") + new Sybase.PowerBuilder.PBString("Status Code: ") + Sybase.PowerBuilder.PBSystemFunctions.String(llrc) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Response: ") + ls_response));
                        }

                        ls_response = new Sybase.PowerBuilder.PBString("errorResult ") + ls_response;
                    }
                    else if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("PUT Response")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("Response: ") + ls_response));
                    }
                }
                else if (ls_mode == new Sybase.PowerBuilder.PBString("DELETE"))
                {
                    // DELETE takes the body from the XML only and has no proxy step or
                    // type-specific headers.
                    if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL/ARGS")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("URL: ") + ls_url + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("XML: ") + ls_xml), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.Exclamation)));
                    }

                    // DELETE always uses the UserId and Password settings, even for ECM, and
                    // builds the credential in ANSI bytes.
                    if (ls_authen_flag == new Sybase.PowerBuilder.PBString("Y"))
                    {
                        ls_authen_string = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("UserId"), new Sybase.PowerBuilder.PBString(""));
                        ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("Password"), new Sybase.PowerBuilder.PBString(""));

                        // The empty-credential rule is the same as in the other branches: only
                        // both values empty stops the call.
                        if (ls_authen_string == new Sybase.PowerBuilder.PBString("") && ls_password == new Sybase.PowerBuilder.PBString(""))
                        {
                            return new Sybase.PowerBuilder.PBString("Error - Web Authentication is required, please check if a valid UserId and Password has been provided in System Settings >> Integration >> Document.");
                        }

                        lblb_base64.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_authen_string + new Sybase.PowerBuilder.PBString(":") + ls_password, new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.ANSI)));
                        llosetglobal = c__f_rs_base64_converter.f_rs_base64_converter(new Sybase.PowerBuilder.PBString("E"), ref ls_base64_auth, ref lblb_base64, ref ls_error_trace);

                        if (llosetglobal < new Sybase.PowerBuilder.PBInt(0))
                        {
                            return new Sybase.PowerBuilder.PBString("Error converting UserID and Password to Base64.\r\n") + ls_error_trace;
                        }

                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("DELETE"), ls_url, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Authorization"), ls_authen_type + new Sybase.PowerBuilder.PBString(" ") + ls_base64_auth), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("open"), new Sybase.PowerBuilder.PBUInt((ushort)3), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("DELETE"), ls_url, new Sybase.PowerBuilder.PBBoolean(false)), Sybase.PowerBuilder.PBBoolean.True);

                    }

                    // DELETE always sends the configured content type as Content-Type, even for
                    // ISHARE and ECM.
                    ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Type"), ls_contenttype), Sybase.PowerBuilder.PBBoolean.True);

                    if (ls_xmlobject == new Sybase.PowerBuilder.PBString("Microsoft.XMLHTTP"))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Connection"), new Sybase.PowerBuilder.PBString("Close")), Sybase.PowerBuilder.PBBoolean.True);

                        if (llxmlsize > new Sybase.PowerBuilder.PBInt(0))
                        {
                            ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("setrequestheader"), new Sybase.PowerBuilder.PBUInt((ushort)2), new Sybase.PowerBuilder.PBUnboundedAnyArray(new Sybase.PowerBuilder.PBString("Content-Length"), llxmlsize), Sybase.PowerBuilder.PBBoolean.True);
                        }
                    }

                    // A non-empty XML string is sent as the body; otherwise send is called with no
                    // arguments.
                    if (ls_xml != new Sybase.PowerBuilder.PBString(""))
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedAnyArray(ls_xml), Sybase.PowerBuilder.PBBoolean.True);
                    }
                    else
                    {
                        ole_3.__invoke_method(new Sybase.PowerBuilder.PBString("send"), new Sybase.PowerBuilder.PBUInt((ushort)0), new Sybase.PowerBuilder.PBUnboundedAnyArray(), Sybase.PowerBuilder.PBBoolean.True);
                    }

                    ls_statustext = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("statustext"), Sybase.PowerBuilder.PBBoolean.True]));
                    llrc = ((Sybase.PowerBuilder.PBLong)(ole_3[new Sybase.PowerBuilder.PBString("status"), Sybase.PowerBuilder.PBBoolean.True]));
                    ls_response = ((Sybase.PowerBuilder.PBString)(ole_3[new Sybase.PowerBuilder.PBString("responsetext"), Sybase.PowerBuilder.PBBoolean.True]));

                    // A status of 300 or more gets the same "errorResult " prefix as in the other
                    // branches.
                    if (llrc >= new Sybase.PowerBuilder.PBInt(300))
                    {
                        if (lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                        {
                            Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("DELETE Request Failed")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("<tns:errorResult Error>") + new Sybase.PowerBuilder.PBString("Status Code: ") + Sybase.PowerBuilder.PBSystemFunctions.String(llrc) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Response: ") + ls_response));
                        }

                        ls_response = new Sybase.PowerBuilder.PBString("errorResult ") + ls_response;
                    }
                    else if (ls_debugon == new Sybase.PowerBuilder.PBString("Y") && lb_diff_xmlserv == new Sybase.PowerBuilder.PBBoolean(false))
                    {
                        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("DELETE Response")), (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBString("Response: ") + ls_response));
                    }
                }

                // Disconnecting releases the COM object once the chosen branch has finished; it is
                // reached only when no exception and no early return occurred.
                ole_3.disconnectObject();
            }
            catch (DivideByZeroException)
            {
                // Standard .NET exceptions from the request sequence are re-raised as PowerBuilder
                // runtime errors with the matching error code; other exception types are not
                // caught here and leave the function.
                PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.DivideByZero);
            }
            catch (NullReferenceException)
            {
                PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NullObjectReference);
            }
            catch (IndexOutOfRangeException)
            {
                PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ArrayBoundsExceeded);
            }
        }
        catch (PBRuntimeErrorE ex)
        {
            // Any PowerBuilder runtime error raised in the request sequence lands here; the error
            // object supplies the message and line number used below.
            lre_error = ex.E;

            // With no response yet, the error text becomes the whole response; a response that was
            // already read keeps its text and gets the error appended on a new line.
            if (ls_response == new Sybase.PowerBuilder.PBString(""))
            {
                // The text contains "errorResult", so the log test below, which looks for "error",
                // always passes after a runtime error.
                ls_response = new Sybase.PowerBuilder.PBString("<tns:errorResult Error Connecting to Web Service>: ") + lre_error.GetMessage() + new Sybase.PowerBuilder.PBString("\r\nLine:") + Sybase.PowerBuilder.PBSystemFunctions.String(lre_error.Line) + new Sybase.PowerBuilder.PBString("\rUpto:") + ls_upto;
            }
            else
            {
                ls_response += new Sybase.PowerBuilder.PBString("\r\n<tns:errorResult Error Connecting to Web Service>: ") + lre_error.GetMessage() + new Sybase.PowerBuilder.PBString("\r\nLine:") + Sybase.PowerBuilder.PBSystemFunctions.String(lre_error.Line) + new Sybase.PowerBuilder.PBString("\rUpto:") + ls_upto;
            }
        }

        // The log block runs on every path that did not return early, including after a caught
        // runtime error.
        if (ls_errlog == new Sybase.PowerBuilder.PBString("Y"))
        {
            // In PowerBuilder, concatenating a null string makes the whole result null, so each
            // value used in the log entry is set to an empty string first.
            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_url))
            {
                ls_url = new Sybase.PowerBuilder.PBString("");
            }

            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_displayxml))
            {
                ls_displayxml = new Sybase.PowerBuilder.PBString("");
            }

            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_response))
            {
                ls_response = new Sybase.PowerBuilder.PBString("");
            }

            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_xmlobject))
            {
                ls_xmlobject = new Sybase.PowerBuilder.PBString("");
            }

            if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_proxy))
            {
                ls_proxy = new Sybase.PowerBuilder.PBString("");
            }

            // A call is logged when the status is 300 or more or when "error" appears anywhere in
            // the response. Pos is case-sensitive, so a 200 response containing "error" is logged,
            // while one containing only "Error" is not.
            if (llrc >= new Sybase.PowerBuilder.PBInt(300) || Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_response, new Sybase.PowerBuilder.PBString("error")) > new Sybase.PowerBuilder.PBInt(0))
            {
                if (ls_mode == new Sybase.PowerBuilder.PBString("GET"))
                {
                    // GET requests have no body, so their query arguments are logged in the XML
                    // field instead.
                    ls_displayxml = ls_arguments;
                }
                else
                {
                    ls_displayxml = ls_xml;
                }

                // ASSET and GIS have fixed log names, for example "AssetError.log" for ASSET;
                // every other type uses the System setting name.
                if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("ASSET"))
                {
                    ls_logfile = new Sybase.PowerBuilder.PBString("AssetError.log");
                }
                else if (Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_type) == new Sybase.PowerBuilder.PBString("GIS"))
                {
                    ls_logfile = new Sybase.PowerBuilder.PBString("GISError.log");
                }
                else
                {
                    // DOCUMENT and DORSARIX logs are named after the DocMgmt System setting, for
                    // example "ECMErr.log". With the default "None" the name is "NoneErr.log". An
                    // unrecognized type reads no system setting, so its log name comes from the
                    // variable's default value.
                    ls_logfile = ls_url_mgmt_type + new Sybase.PowerBuilder.PBString("Err.log");
                }

                // The file name has no folder, so it is resolved against the current directory;
                // the file is opened for appending lines with shared locking, so earlier entries
                // are kept.
                lif = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_logfile, new Sybase.PowerBuilder.PBFileModeValue(Sybase.PowerBuilder.PBFileMode.LineMode), new Sybase.PowerBuilder.PBFileAccessValue(Sybase.PowerBuilder.PBFileAccess.Write), new Sybase.PowerBuilder.PBFileLockValue(Sybase.PowerBuilder.PBFileLock.Shared), new Sybase.PowerBuilder.PBWriteModeValue(Sybase.PowerBuilder.PBWriteMode.Append));
                // Each entry holds the date and time, URL, status, logged body, response or error,
                // COM object name and proxy, one per line, with a blank line before the object
                // name.
                ls_logentry = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Today()) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Now()) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("URL: ") + ls_url + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("StatusCode: ") + Sybase.PowerBuilder.PBSystemFunctions.String(llrc) + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("XML: ") + ls_displayxml + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("Response/Error: ") + ls_response + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("XMLOBJECT: ") + ls_xmlobject + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("PROXY: ") + ls_proxy + new Sybase.PowerBuilder.PBString("\r\n");
                // Writes the whole entry in one call and closes the file straight away, so the
                // handle is not held between calls.
                Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(lif, ls_logentry);
                Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(lif);
            }
        }

        // The returned text is the response with any prefixes, file name or error text added
        // above.
        return ls_response;
    }
}
