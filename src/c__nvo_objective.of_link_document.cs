/*
 * Sends a service request's details to a remote metadata web service and links a document to that
 * request. of_link_document first calls of_chk_available, and only status 0 lets it go on. It
 * reads the request's codes and time from sr_requests, then looks up display names in
 * sr_service_types, sr_request_types and sr_request_fncts. It XML-escapes those names and the
 * caller's ids, then builds up to two metadataRequest bodies: a CRMREQUEST object sent by POST
 * when the DocMgmt UseCRMREQUEST setting is Y, then a LINKDATA object sent by PUT when doc_id is
 * not empty. The first failure marker found in a response ends the call with status -1, and
 * neither method reads or writes fields of the class.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

public partial class c__nvo_objective : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Steps run in a fixed order: availability check, lookups, escaping, then at most two web
    /// calls. Each failure returns at once, so a failed POST means the PUT is never sent.
    /// </summary>
    [PBFunction("of_link_document", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result of_link_document(PBString user_id, PBString request_id, PBString doc_id)
    {
        // Holds request_id as a number. It is the key for the sr_requests lookup and the RequestNo
        // value in the LINKDATA body.
        PBLong ll_req_no = PBLong.DefaultValue;
        PBLong nRtn = PBLong.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_service_desc = PBString.DefaultValue;
        PBString ls_request_desc = PBString.DefaultValue;
        PBString ls_function_desc = PBString.DefaultValue;
        PBString ls_date = PBString.DefaultValue;
        PBString ls_extra_detail = PBString.DefaultValue;
        PBString ls_url = PBString.DefaultValue;
        PBString ls_rand = PBString.DefaultValue;
        PBString ls_use_crmrequest = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_response = PBString.DefaultValue;
        PBString ls_proxy = PBString.DefaultValue;
        PBString ls_request_key = PBString.DefaultValue;
        PBString ls_doc_key = PBString.DefaultValue;
        PBDateTime dt_request = PBDateTime.DefaultValue;
        c__ws_result ws_result = (c__ws_result) ((Sybase.PowerBuilder.IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // ws_ret is returned on every path, but only the failure branches write status and message
        // into it.
        c__ws_result ws_ret = (c__ws_result) ((Sybase.PowerBuilder.IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        // Works on a PBClone copy of the availability result. Only ws_status and ws_message are
        // read from it, and only status 0 starts the linking.
        ws_result = PBSystemFunctions.PBClone(this.of_chk_available());
        if (ws_result.ws_status == new PBInt(0))
        {
            ll_req_no = PBSystemFunctions.Long(request_id);
            {
                // Select writes results back into this array. Entries 0 to 3 are read in SELECT
                // column order, so the array, the column list and the PBDataType list must stay
                // aligned.
                IPBValue[] pBValues = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code, dt_request };
                // The SQL text is split around its one bound value, with ll_req_no placed between
                // the two pieces.
                string[] strArray = new string[] { "select service_code,request_code,function_code,request_time     from sr_requests    where request_id = ", " " };
                { PBLong _pb2_1 = ll_req_no; PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(strArray, new IPBValue[] { _pb2_1 }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { _pb2_1 }, pBValues, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca); }
                ls_service_code = (PBString) pBValues[0];
                ls_request_code = (PBString) pBValues[1];
                ls_function_code = (PBString) pBValues[2];
                dt_request = (PBDateTime) pBValues[3];
                // Builds the CreationDate text as yyyy-mm-ddThh:mm:ss. Date and time are formatted
                // separately because in PowerBuilder, mm means month in a date format but minutes
                // in a time format.
                ls_date = (PBSystemFunctions.String(PBSystemFunctions.Date(dt_request), "yyyy-mm-dd") + "T") + PBSystemFunctions.String(PBSystemFunctions.Time(dt_request), "hh:mm:ss");
            }
            {
                IPBValue[] pBValues2 = new IPBValue[] { ls_service_desc };
                string[] strArray2 = new string[] { "select service_name     from sr_service_types    where service_code = ", " " };
                { PBString _pb2_1 = ls_service_code; PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(strArray2, new IPBValue[] { _pb2_1 }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { _pb2_1 }, pBValues2, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca); }
                ls_service_desc = (PBString) pBValues2[0];
                // A null name becomes an empty string because in PowerBuilder, joining a null
                // string gives null. A null here would wipe out the whole XML body built later.
                if ((bool) PBSystemFunctions.IsNull(ls_service_desc))
                {
                    ls_service_desc = "";
                }
            }
            {
                IPBValue[] pBValues3 = new IPBValue[] { ls_request_desc };
                // Request names are keyed by service code and request code together, so one
                // request code can have different names under different services.
                string[] strArray3 = new string[] { "select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " " };
                { PBString _pb2_1 = ls_service_code;PBString _pb2_2 = ls_request_code; PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(strArray3, new IPBValue[] { _pb2_1, _pb2_2 }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { _pb2_1, _pb2_2 }, pBValues3, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca); }
                ls_request_desc = (PBString) pBValues3[0];
                if ((bool) PBSystemFunctions.IsNull(ls_request_desc))
                {
                    ls_request_desc = "";
                }
            }
            // The function code is optional. When it is null or empty, no lookup runs and the
            // description stays empty, which later gives an empty Function property.
            if (((bool) !((bool) (PBSystemFunctions.IsNull(ls_function_code) | (ls_function_code == ""))) ? 1 : 0) != 0)
            {
                {
                    IPBValue[] pBValues4 = new IPBValue[] { ls_function_desc };
                    string[] strArray4 = new string[] { "select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " };
                    { PBString _pb2_1 = ls_service_code;PBString _pb2_2 = ls_request_code; PBString _pb2_3 = ls_function_code; PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(strArray4, new IPBValue[] { _pb2_1, _pb2_2, _pb2_3 }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { _pb2_1, _pb2_2, _pb2_3 }, pBValues4, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca); }
                    ls_function_desc = (PBString) pBValues4[0];
                    if ((bool) PBSystemFunctions.IsNull(ls_function_desc))
                    {
                        ls_function_desc = "";
                    }
                }
            }
            else
            {
                ls_function_desc = "";
            }
            // "&" must be escaped before the other four characters. Otherwise the "&" inside
            // entities added by later steps would be escaped again, so "<" would become "&amp;lt;"
            // instead of "&lt;". Keep this order in all five blocks.
            ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, "&", "&amp;");
            ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, "<", "&lt;");
            ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, ">", "&gt;");
            ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, "'", "&apos;");
            ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, "\"", "&quot;");
            ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, "&", "&amp;");
            ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, "<", "&lt;");
            ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, ">", "&gt;");
            ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, "'", "&apos;");
            ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, "\"", "&quot;");
            ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, "&", "&amp;");
            ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, "<", "&lt;");
            ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, ">", "&gt;");
            ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, "'", "&apos;");
            ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, "\"", "&quot;");
            // The caller's ids get the same escaping because they go into XML text and into the
            // key attribute, where a raw quote would end the attribute early. For example, doc_id
            // A"B becomes A&quot;B.
            ls_request_key = c__f_global_replace.f_global_replace(request_id, "&", "&amp;");
            ls_request_key = c__f_global_replace.f_global_replace(ls_request_key, "<", "&lt;");
            ls_request_key = c__f_global_replace.f_global_replace(ls_request_key, ">", "&gt;");
            ls_request_key = c__f_global_replace.f_global_replace(ls_request_key, "'", "&apos;");
            ls_request_key = c__f_global_replace.f_global_replace(ls_request_key, "\"", "&quot;");
            ls_doc_key = c__f_global_replace.f_global_replace(doc_id, "&", "&amp;");
            ls_doc_key = c__f_global_replace.f_global_replace(ls_doc_key, "<", "&lt;");
            ls_doc_key = c__f_global_replace.f_global_replace(ls_doc_key, ">", "&gt;");
            ls_doc_key = c__f_global_replace.f_global_replace(ls_doc_key, "'", "&apos;");
            ls_doc_key = c__f_global_replace.f_global_replace(ls_doc_key, "\"", "&quot;");
            // The endpoint is the DocMgmt WebServer setting with /metadata added. Both web calls
            // use this same URL, including the random query added below.
            ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "WebServer", "twdemo") + "/metadata";
            // Rand(32700) gives a whole number from 1 to 32700. For example, 1234 turns the URL
            // into .../metadata?dummyVal=1234, so repeated calls usually use different URLs.
            ls_rand = PBSystemFunctions.String(PBSystemFunctions.Rand(new PBInt(32700)));
            if ((bool) !(((bool) PBSystemFunctions.IsNull(ls_rand)) | (ls_rand == "")))
            {
                ls_url += "?dummyVal=" + ls_rand;
            }
            // Only the value Y turns on the CRMREQUEST POST. Any other value, or no setting, goes
            // straight to the LINKDATA step.
            ls_use_crmrequest = c__f_rs_get_ini_value.f_rs_get_ini_value("DocMgmt", "UseCRMREQUEST", "N");
            if ((bool) (ls_service_desc != ""))
            {
                // Example: the service name Water & Sewer is escaped to Water &amp; Sewer and
                // appended as <urn:property name="Service"><urn:value>Water &amp;
                // Sewer</urn:value></urn:property>.
                ls_extra_detail = ls_extra_detail + "<urn:property name=\"Service\">" + "<urn:value>" + ls_service_desc + "</urn:value>" + "</urn:property>";
            }
            else
            {
                // An empty name still adds the property, as a self-closing value followed by a
                // space. This way the extra detail always holds Service, Request and Function, in
                // that order.
                ls_extra_detail = ls_extra_detail + "<urn:property name=\"Service\">" + "<urn:value/> " + "</urn:property>";
            }
            if ((bool) (ls_request_desc != ""))
            {
                ls_extra_detail = ls_extra_detail + "<urn:property name=\"Request\">" + "<urn:value>" + ls_request_desc + "</urn:value>" + "</urn:property>";
            }
            else
            {
                ls_extra_detail = ls_extra_detail + "<urn:property name=\"Request\">" + "<urn:value/> " + "</urn:property>";
            }
            if ((bool) (ls_function_desc != ""))
            {
                ls_extra_detail = ls_extra_detail + "<urn:property name=\"Function\">" + "<urn:value>" + ls_function_desc + "</urn:value>" + "</urn:property>";
            }
            else
            {
                ls_extra_detail = ls_extra_detail + "<urn:property name=\"Function\">" + "<urn:value/> " + "</urn:property>";
            }
            if ((bool) (ls_use_crmrequest == "Y"))
            {
                // The CRMREQUEST object is keyed by the escaped request_id. Its properties are
                // Name ("Request " plus the key), CreationDate, the three name properties, and
                // RequestNo, which also uses the escaped request_id text.
                ls_request = (("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + "<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">" + "<urn:objects requestType=\"CRMREQUEST\">" + "<urn:object key=\"") + ls_request_key + "\">" + "<urn:properties>" + "<urn:property name=\"Name\">" + "<urn:value>" + "Request ") + ls_request_key + "</urn:value>" + "</urn:property>" + "<urn:property name=\"CreationDate\">" + "<urn:value>" + ls_date + "</urn:value>" + "</urn:property>" + ls_extra_detail + "<urn:property name=\"RequestNo\">" + "<urn:value>" + ls_request_key + "</urn:value>" + "</urn:property>" + "</urn:properties>" + "</urn:object>" + "</urn:objects>" + "</urn:metadataRequest>";
                // The body is posted to the shared URL. The returned text is checked only by
                // searching it for markers, not by parsing it as XML.
                ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_url, ls_proxy, ls_request, new PBString("DOCUMENT"), new PBString(""));
                // Pos returns 0 when the marker is absent. The second marker is looked for only
                // when the first is missing, and any position above 0 counts as a failure.
                nRtn = PBSystemFunctions.Pos(ls_response, "<urn:failure");
                if (nRtn == new PBInt(0))
                {
                    nRtn = PBSystemFunctions.Pos(ls_response, "<tns:errorResult");
                }
                if ((bool) (nRtn > new PBInt(0)))
                {
                    ws_ret.ws_status = new PBInt(-1);
                    // The full response text is added to the message so the caller can see what
                    // the service said. The early return means the document link below is never
                    // attempted.
                    ws_ret.ws_message = "Error - linking new document to Objective: " + ls_response;
                    return ws_ret;
                }
            }
            // An empty doc_id skips the PUT. If UseCRMREQUEST is also not Y, the method makes no
            // web call at all.
            if ((bool) (doc_id != new PBString("")))
            {
                ls_request = "";
                ls_response = "";
                // RequestNo here is built from the numeric ll_req_no, not the escaped request_id
                // text. Input "0042" is sent as 42, and non-numeric input goes through Long() and
                // is sent as whatever Long() returns. The CRMREQUEST body instead uses the raw
                // request_id text, so the two bodies can disagree.
                ls_request = ("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + "<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">" + "<urn:objects requestType=\"LINKDATA\">" + "<urn:object key=\"") + ls_doc_key + "\">" + "<urn:properties>" + "<urn:property name=\"RequestNo\">" + "<urn:value>" + PBSystemFunctions.String(ll_req_no) + "</urn:value>" + "</urn:property>" + "</urn:properties>" + "</urn:object>" + "</urn:objects>" + "</urn:metadataRequest>";
                // The same URL is used, but with PUT. The body addresses the document by its
                // escaped doc_id and gives only the RequestNo property.
                ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ls_url, ls_proxy, ls_request, new PBString("DOCUMENT"), new PBString(""));
                // This uses the same two-marker check as the POST, so a failure in either body
                // format is caught the same way.
                nRtn = PBSystemFunctions.Pos(ls_response, "<urn:failure");
                if (nRtn == new PBInt(0))
                {
                    nRtn = PBSystemFunctions.Pos(ls_response, "<tns:errorResult");
                }
                if ((bool) (nRtn > new PBInt(0)))
                {
                    ws_ret.ws_status = new PBInt(-1);
                    // This message has its own prefix, which tells it apart from the POST failure
                    // message.
                    ws_ret.ws_message = "Error linking Objective document: " + ls_response;
                    return ws_ret;
                }
            }
        }
        else
        {
            // When the availability check fails, its message is passed through with status -1, and
            // no database query or web call runs.
            ws_ret.ws_status = new PBInt(-1);
            ws_ret.ws_message = ws_result.ws_message;
        }
        return ws_ret;
    }

    /// <summary>
    /// Reports whether linking may go ahead. As written here, it always returns status 0 with the
    /// message Success, which is the value of_link_document needs to proceed.
    /// </summary>
    [PBFunction("of_chk_available", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result of_chk_available()
    {
        // Each call creates a new result object, so callers never share one instance between
        // calls.
        c__ws_result ws_ret = (c__ws_result) ((Sybase.PowerBuilder.IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        ws_ret.ws_status = new PBInt(0);
        ws_ret.ws_message = "Success";
        return ws_ret;
    }
}
