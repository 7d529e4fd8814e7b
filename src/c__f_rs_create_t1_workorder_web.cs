/*
 * Builds a work-order creation request for one service request, sends it to a task web service as
 * a SOAP message, and stores the returned task number. The single static function first reads
 * batch text, request codes, contact details and every related comment from the database, escaping
 * free text for use inside XML attribute values. Most queries use the application's main
 * transaction, while a second transaction opened with the same connection settings serves the
 * lookups run inside the comment cursor loop. Credentials, configuration and the server address
 * come from INI values read through f_rs_get_ini_value. It returns 0 on completion and -1 when the
 * web server is unset, the response reports an error, or a database update fails.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;
using PBWebFunctions = Sybase.PowerBuilder.Web.PBSystemFunctions;

[PBGroup("f_rs_create_t1_workorder_web", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_create_t1_workorder_web : PBFunction_Object
{
    public c__f_rs_create_t1_workorder_web()
    {
    }

    /// <summary>
    /// Takes the request, action and release numbers that identify one batch row. When no task
    /// number can be found in the response, it writes nothing back and still returns 0.
    /// </summary>
    [PBFunction("f_rs_create_t1_workorder_web", PBModifier.None, PBFunctionType.Function)]
    public static PBInt f_rs_create_t1_workorder_web(PBLong a_request_id, PBLong a_action_id, PBLong a_rel_no)
    {
        PBLong l_request_id = PBLong.DefaultValue;
        PBLong l_action_id = PBLong.DefaultValue;
        PBLong l_rel_no = PBLong.DefaultValue;
        PBLong l_name_id = PBLong.DefaultValue;
        PBLong l_error_pos = PBLong.DefaultValue;
        PBLong l_pos = PBLong.DefaultValue;
        PBLong l_status_id = PBLong.DefaultValue;
        PBLong l_pole_rate = PBLong.DefaultValue;
        PBLong l_pole_seconds = PBLong.DefaultValue;
        PBString l_contact_name = PBString.DefaultValue;
        PBString l_address = PBString.DefaultValue;
        PBString l_location = PBString.DefaultValue;
        PBString l_request_desc = PBString.DefaultValue;
        PBString l_surname = PBString.DefaultValue;
        PBString l_given_names = PBString.DefaultValue;
        PBString l_telephone = PBString.DefaultValue;
        PBString l_mobile_no = PBString.DefaultValue;
        PBString l_work_phone = PBString.DefaultValue;
        PBString l_email_address = PBString.DefaultValue;
        PBString l_xml = PBString.DefaultValue;
        PBString l_user_id = PBString.DefaultValue;
        PBString l_password = PBString.DefaultValue;
        PBString l_config = PBString.DefaultValue;
        PBString l_comments = PBString.DefaultValue;
        PBString l_web_server = PBString.DefaultValue;
        PBString l_response = PBString.DefaultValue;
        PBString l_text = PBString.DefaultValue;
        PBString l_request_key = PBString.DefaultValue;
        PBString l_responsible_name = PBString.DefaultValue;
        PBString l_responsible_code = PBString.DefaultValue;
        PBString l_time_stamp = PBString.DefaultValue;
        PBString l_status_desc = PBString.DefaultValue;
        PBString l_service_code = PBString.DefaultValue;
        PBString l_request_code = PBString.DefaultValue;
        PBString l_function_code = PBString.DefaultValue;
        PBString l_narration = PBString.DefaultValue;
        PBString l_service_type = PBString.DefaultValue;
        PBString l_request_type = PBString.DefaultValue;
        PBString l_function_type = PBString.DefaultValue;
        PBString l_task_number = PBString.DefaultValue;
        PBDateTime l_key_time = PBDateTime.DefaultValue;
        PBDateTime l_end_time = PBDateTime.DefaultValue;
        PBDateTime l_start_time = PBDateTime.DefaultValue;
        PBTime l_time = PBTime.DefaultValue;


        // Parameter structure for f_rs_web_service_call; it is filled only after the XML message
        // has been built.
        c__st_rs_web_service l_st_rs_web_service = (c__st_rs_web_service) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));

        PBTransaction l_sqlselect;
        
        DBCursor l_cursor = null;
        // Second transaction object. The fields below copy the main connection's database, DBMS,
        // login and DBParm, so it reaches the same database over its own connection.
        l_sqlselect = (PBTransaction) ((IPBSession) PBSession.CurrentSession).CreateInstance(typeof(PBTransaction));

        l_sqlselect.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        l_sqlselect.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        l_sqlselect.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        l_sqlselect.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        l_sqlselect.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

        // Connects the second transaction. It is stopped and destroyed as soon as the comment
        // cursor closes, before the web call, so none of the later returns leave it connected.
        PBSQL.Start(PBSession.CurrentSession.rtthis, l_sqlselect, c__traveller.GetCurrentApplication().FreeDBLibraries);

        l_request_id = a_request_id;
        l_action_id = a_action_id;
        l_rel_no = a_rel_no;
        // The array is seeded with the current variables so the select has one typed slot per
        // column. The fetched values are read back from the array afterwards, not from the
        // variables themselves.
        IPBValue[] l_batch_values = new IPBValue[3];
            l_batch_values[0] = l_address;
            l_batch_values[1] = l_location;
            l_batch_values[2] = l_request_desc;

        // Reads the batch row matched by all three keys on the main transaction.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select address_text,location_text,request_desc     from sr_wor_batch    where rel_no = ", "    and request_id = ", "    and action_id = ", " "}, new IPBValue[] {l_rel_no, l_request_id, l_action_id}), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_rel_no, l_request_id, l_action_id}, l_batch_values, new[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        
        l_address = (PBString) l_batch_values[0];
        l_location = (PBString) l_batch_values[1];
        l_request_desc = (PBString) l_batch_values[2];
        // Null columns become empty strings, so the non-empty checks and the XML concatenation
        // below work on real text.
        if ((bool) PBSystemFunctions.IsNull(l_address))
        {
            l_address = new PBString("");

        }
        if ((bool) PBSystemFunctions.IsNull(l_location))
        {
            l_location = new PBString("");

        }
        if ((bool) PBSystemFunctions.IsNull(l_request_desc))
        {
            l_request_desc = new PBString("");

        }
        if ((bool) (l_address != new PBString("")))
        {
            // "&" has to be replaced before the other characters. Otherwise the "&" inside the
            // entities added next would be escaped a second time. For example, "a<b" would become
            // "a&amp;lt;b" instead of "a&lt;b". The same order is kept in every escaping block
            // below.
            l_address = c__f_global_replace.f_global_replace(l_address, new PBString("&"), new PBString("&amp;"));
            l_address = c__f_global_replace.f_global_replace(l_address, new PBString("<"), new PBString("&lt;"));
            l_address = c__f_global_replace.f_global_replace(l_address, new PBString(">"), new PBString("&gt;"));
            l_address = c__f_global_replace.f_global_replace(l_address, new PBString("\'"), new PBString("&apos;"));
            l_address = c__f_global_replace.f_global_replace(l_address, new PBString("\""), new PBString("&quot;"));

        }
        if ((bool) (l_location != new PBString("")))
        {
            l_location = c__f_global_replace.f_global_replace(l_location, new PBString("&"), new PBString("&amp;"));
            l_location = c__f_global_replace.f_global_replace(l_location, new PBString("<"), new PBString("&lt;"));
            l_location = c__f_global_replace.f_global_replace(l_location, new PBString(">"), new PBString("&gt;"));
            l_location = c__f_global_replace.f_global_replace(l_location, new PBString("\'"), new PBString("&apos;"));
            l_location = c__f_global_replace.f_global_replace(l_location, new PBString("\""), new PBString("&quot;"));

        }
        if ((bool) (l_request_desc != new PBString("")))
        {
            l_request_desc = c__f_global_replace.f_global_replace(l_request_desc, new PBString("&"), new PBString("&amp;"));
            l_request_desc = c__f_global_replace.f_global_replace(l_request_desc, new PBString("<"), new PBString("&lt;"));
            l_request_desc = c__f_global_replace.f_global_replace(l_request_desc, new PBString(">"), new PBString("&gt;"));
            l_request_desc = c__f_global_replace.f_global_replace(l_request_desc, new PBString("\'"), new PBString("&apos;"));
            l_request_desc = c__f_global_replace.f_global_replace(l_request_desc, new PBString("\""), new PBString("&quot;"));

        }
        // Same seeding pattern as above, with a long slot for the name id and string slots for the
        // three codes.
        IPBValue[] l_request_values = new IPBValue[4];
            l_request_values[0] = l_name_id;
            l_request_values[1] = l_service_code;
            l_request_values[2] = l_request_code;
            l_request_values[3] = l_function_code;

        // Looks up the request's name id and the service, request and function codes that decide
        // the narration.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select name_id,service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {l_request_id}), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_request_id}, l_request_values, new[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        
        l_name_id = (PBLong) l_request_values[0];
        l_service_code = (PBString) l_request_values[1];
        l_request_code = (PBString) l_request_values[2];
        l_function_code = (PBString) l_request_values[3];
        // Text form of the request id. Comments attached directly to the request are matched
        // against this string in the cursor below.
        l_request_key = PBSystemFunctions.String(l_request_id);
        l_narration = new PBString("");
        // The narration is service type / request type, with / function type appended only when
        // one exists. For example, "Water" and "Leak" give "Water/Leak", and a function type
        // "Main" makes it "Water/Leak/Main".
        l_service_type = c__f_rs_get_service_type.f_rs_get_service_type(l_service_code);

        // Get the Request type.
        l_request_type = c__f_rs_get_request_type.f_rs_get_request_type(l_service_code, l_request_code);

        // Get the Function type.
        if (!(bool) (PBSystemFunctions.IsNull(l_function_code) | l_function_code == new PBString("")))
        {
            l_function_type = c__f_rs_get_function_type.f_rs_get_function_type(l_service_code, l_request_code, l_function_code);
            }
        else
        {
            l_function_type = new PBString("");
        }

        l_narration = l_service_type + new PBString("/") + l_request_type;

        if ((bool) (l_function_type != new PBString("")))
        {
            l_narration = l_narration + new PBString("/") + l_function_type;
        }

        // Escaped after assembly because the type descriptions come from lookups and may contain
        // XML special characters. The same "&"-first order applies.
        l_narration = c__f_global_replace.f_global_replace(l_narration, new PBString("&"), new PBString("&amp;"));
        l_narration = c__f_global_replace.f_global_replace(l_narration, new PBString("<"), new PBString("&lt;"));
        l_narration = c__f_global_replace.f_global_replace(l_narration, new PBString(">"), new PBString("&gt;"));
        l_narration = c__f_global_replace.f_global_replace(l_narration, new PBString("\'"), new PBString("&apos;"));
        l_narration = c__f_global_replace.f_global_replace(l_narration, new PBString("\""), new PBString("&quot;"));

        // Contact details are read only for a positive name id. Otherwise the contact name,
        // telephone and email keep their initial values.
        if ((bool) (l_name_id > (PBLong) new PBInt(0)))
        {
            IPBValue[] l_name_values = new IPBValue[6];
            l_name_values[0] = l_surname;
            l_name_values[1] = l_given_names;
            l_name_values[2] = l_telephone;
            l_name_values[3] = l_mobile_no;
            l_name_values[4] = l_work_phone;
            l_name_values[5] = l_email_address;

            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select surname,given_names,telephone,mobile_no,work_phone,email_address     from sr_new_name    where name_id = ", " "}, new IPBValue[] {l_name_id}), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_name_id}, l_name_values, new[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            
            l_surname = (PBString) l_name_values[0];
            l_given_names = (PBString) l_name_values[1];
            l_telephone = (PBString) l_name_values[2];
            l_mobile_no = (PBString) l_name_values[3];
            l_work_phone = (PBString) l_name_values[4];
            l_email_address = (PBString) l_name_values[5];

            if ((bool) PBSystemFunctions.IsNull(l_surname))
            {
                l_surname = new PBString("");

            }
            if ((bool) PBSystemFunctions.IsNull(l_given_names))
            {
                l_given_names = new PBString("");

            }
            // Trim removes the separating space when one part is empty. For example, given names
            // "" and surname "Smith" give "Smith" rather than " Smith".
            l_contact_name = PBSystemFunctions.Trim(l_given_names + new PBString(" ") + l_surname);
            l_contact_name = c__f_global_replace.f_global_replace(l_contact_name, new PBString("&"), new PBString("&amp;"));
            l_contact_name = c__f_global_replace.f_global_replace(l_contact_name, new PBString("<"), new PBString("&lt;"));
            l_contact_name = c__f_global_replace.f_global_replace(l_contact_name, new PBString(">"), new PBString("&gt;"));
            l_contact_name = c__f_global_replace.f_global_replace(l_contact_name, new PBString("\'"), new PBString("&apos;"));
            l_contact_name = c__f_global_replace.f_global_replace(l_contact_name, new PBString("\""), new PBString("&quot;"));
            if ((bool) PBSystemFunctions.IsNull(l_telephone))
            {
                l_telephone = new PBString("");

            }

        }

        // All comments accumulate into this one string, one line per fetched row.
        l_comments = new PBString("");

        // The cursor selects comments keyed by the request id text with class 'R'. It also selects
        // comments keyed by any action assigned to the request with class 'A' or 'Y'. It runs on
        // the main transaction, whose SQLCode drives the loop.
        l_cursor = new DBCursor("__DBVARPrefix_c1", new[] {
           "   SELECT key_time,responsible_code,comment_txt    FROM sr_comments    where (key_code = ",
           " and key_class = 'R')or (key_code in (Select action_id from sr_assigned_to where request_id = ",
           ")and key_class in ('A','Y'))"
        }, new IPBValue[] {
           l_request_key,
           l_request_id
        }, c__traveller.GetCurrentApplication().sqlca);

        if (l_cursor == null)
        {
              l_cursor = new DBCursor("__DBVARPrefix_c1", new[] {
                 "   SELECT key_time,responsible_code,comment_txt    FROM sr_comments    where (key_code = ",
                 " and key_class = 'R')or (key_code in (Select action_id from sr_assigned_to where request_id = ",
                 ")and key_class in ('A','Y'))"
              }, new IPBValue[] {
                 l_request_key,
                 l_request_id
              }, c__traveller.GetCurrentApplication().sqlca);

        }
        // Opens the cursor on the main transaction; the loop below fetches from it until the fetch
        // stops returning rows.
        PBSQL.Open(PBSession.CurrentSession.rtthis, l_cursor);

        // Each pass fetches one row, and a row is used only when the fetch leaves SQLCode at 0.
        // The loop ends at the first non-zero code, whether that means no more rows or an error.
        do
        {
            IPBValue[] l_comment_values = new IPBValue[3];
            l_comment_values[0] = l_key_time;
            l_comment_values[1] = l_responsible_code;
            l_comment_values[2] = l_text;

            PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_cursor, new DBStatement(new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new[]
                {PBDataType.DateTime, PBDataType.String, PBDataType.String}, l_comment_values);
            
            l_key_time = (PBDateTime) l_comment_values[0];
            l_responsible_code = (PBString) l_comment_values[1];
            l_text = (PBString) l_comment_values[2];

            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                // A null comment text becomes "". Any other text is escaped in the same order as
                // the other fields.
                if ((bool) PBSystemFunctions.IsNull(l_text))
                {
                    l_text = new PBString("");
                    }
                else
                {
                    l_text = c__f_global_replace.f_global_replace(l_text, new PBString("&"), new PBString("&amp;"));
                    l_text = c__f_global_replace.f_global_replace(l_text, new PBString("<"), new PBString("&lt;"));
                    l_text = c__f_global_replace.f_global_replace(l_text, new PBString(">"), new PBString("&gt;"));
                    l_text = c__f_global_replace.f_global_replace(l_text, new PBString("\'"), new PBString("&apos;"));
                    l_text = c__f_global_replace.f_global_replace(l_text, new PBString("\""), new PBString("&quot;"));
                    }
                // Reuses the contact's name variables. l_contact_name was already built from them,
                // so overwriting them here does not change the contact field in the message.
                IPBValue[] l_responsible_values = new IPBValue[2];
                l_responsible_values[0] = l_surname;
                l_responsible_values[1] = l_given_names;

                // This lookup runs on the second transaction, not the main one. The loop condition
                // reads the main transaction's SQLCode, so a failed or empty lookup there would
                // overwrite the fetch result and end the loop early.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {l_responsible_code}), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_responsible_code}, l_responsible_values, new[] {PBDataType.String, PBDataType.String}, l_sqlselect);
                l_surname = (PBString) l_responsible_values[0];
                l_given_names = (PBString) l_responsible_values[1];
                if ((bool) PBSystemFunctions.IsNull(l_surname))
                {
                    l_surname = new PBString("");

                }
                if ((bool) PBSystemFunctions.IsNull(l_given_names))
                {
                    l_given_names = new PBString("");

                }
                l_responsible_name = PBSystemFunctions.Trim(l_given_names + new PBString(" ") + l_surname);
                // The timestamp shows a two-digit day, abbreviated month and four-digit year, then
                // hour and minutes with AM or PM. It is wrapped in square brackets and followed by
                // a space.
                l_time_stamp = new PBString("[") + PBSystemFunctions.String(l_key_time, new PBString("dd-mmm-yyyy hh:mmAM/PM")) + new PBString("] ");
                // Each line reads "[timestamp] Given Surname- text" and ends with CR LF. So two
                // fetched rows give two such lines, one after the other, in fetch order.
                l_comments = l_comments + l_time_stamp + l_responsible_name + new PBString("- ") + l_text + new PBString("\r\n");

            }

        } while (!(bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0)));

        // Closes the cursor, then disconnects and frees the second transaction, which nothing
        // below uses.
        PBSQL.Close(PBSession.CurrentSession.rtthis, l_cursor);
        PBSQL.Stop(PBSession.CurrentSession.rtthis, l_sqlselect);
        ((IPBSession) PBSession.CurrentSession).DestroyObject(l_sqlselect);

        // Configuration, user id and password come from the "Asset" section with empty defaults.
        // They are placed into the Auth element as read.
        l_config = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Asset"), new PBString("WebConfig"), new PBString(""));
        l_user_id = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Asset"), new PBString("UserID"), new PBString(""));
        // In the message built next, the Narration attribute is the narration, a space, then the
        // request description, and the Comment attribute holds the accumulated comment lines. The
        // user fields carry no names, so their order alone places each value. After an empty first
        // field come location, contact name, telephone, address and email, then nine empty fields,
        // and the request id sixteenth.
        l_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Asset"), new PBString("Password"), new PBString(""));

        // Construct the SOAP/XML request messag
        l_xml = new PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" ") +
                new PBString("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"> ") +
                new PBString("<soap:Body><Task_DoCreateV2 xmlns=\"http://TechnologyOneCorp.com/T1.W1.Public/Services\"> ") +
                new PBString("<Request> ") +
                new PBString("<Auth UserId=\"") + l_user_id + new PBString("\"  Password=\"") + l_password +
                new PBString("\" Config=\"") + l_config + new PBString("\" FunctionName=\"$W1.TSK.CREATE2.WS\" /> ") +
                new PBString("<Task xsi:type=\"Task\" WorkSystemName=\"AM\" ") +
                new PBString("TemplateTaskNumber=\"WRKREQ\" ") +
                new PBString("Description=\"MERITS CRM\" ") +
                new PBString("Narration=\"") + l_narration + new PBString(" ") + l_request_desc + new PBString("\" ") +
                new PBString("Comment=\"") + l_comments + new PBString("\" ") +
                new PBString("TaskRID=\"0\" ") +
                new PBString("Vers=\"0\"> ") +
                new PBString("<UserFields> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField ValueInternal=\"") + l_location + new PBString("\" /> ") +
                new PBString("<UserField ValueInternal=\"") + l_contact_name + new PBString("\" /> ") +
                new PBString("<UserField ValueInternal=\"") + l_telephone + new PBString("\" /> ") +
                new PBString("<UserField ValueInternal=\"") + l_address + new PBString("\" /> ") +
                new PBString("<UserField ValueInternal=\"") + l_email_address + new PBString("\" /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField /> ") +
                new PBString("<UserField ValueInternal=\"") + PBSystemFunctions.String(l_request_id) + new PBString("\" /> ") +
                new PBString("</UserFields> ") +
                new PBString("</Task> ") +
                new PBString("</Request></Task_DoCreateV2> ") +
                new PBString("</soap:Body> ") +
                new PBString("</soap:Envelope> ");
        // The server address is read only after the message is built. An empty value shows an
        // error box and returns -1 before any call is made.
        l_web_server = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Asset"), new PBString("WebServer"), new PBString(""));

        if ((bool) (l_web_server == new PBString("")))
        {

            PBWebFunctions.MessageBox(new PBString("Error"), new PBString("Web Server not set. Please contact your System Admininstrator"), new PBIconValue(PBIcon.StopSign));
            return new PBInt(-1);
        }


        // Call the Web Service.
        l_st_rs_web_service.a_mode = new PBString("POST");
        // The structure hands f_rs_web_service_call the POST mode, the target URL, empty
        // arguments, the message, a type tag and the operation name. The call returns the response
        // text.
        l_st_rs_web_service.a_url = l_web_server;
        l_st_rs_web_service.a_arguments = new PBString("");
        l_st_rs_web_service.a_xml = l_xml;
        l_st_rs_web_service.a_type = new PBString("ASSET");
        l_st_rs_web_service.a_web_service = new PBString("Task_DoCreateV2");
        l_response = c__f_rs_web_service_call.f_rs_web_service_call(l_st_rs_web_service);

        // The response is upper-cased so the error marker matches in any case. It must still
        // contain the marker exactly as written, including the space after the equals sign.
        l_error_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_response), new PBString("<ERRORS ISERROR= \"TRUE\""));
        if ((bool) (l_error_pos > (PBLong) new PBInt(0)))
        {
            // Return an error.
            l_start_time = PBSystemFunctions.DateTime((PBAny) PBSystemFunctions.Today());
            l_time = PBSystemFunctions.Now();
            l_pole_rate = PBSystemFunctions.Long(c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("T1 Assets"), new PBString("PoleRate"), new PBString("30")));
            l_pole_seconds = l_pole_rate * (PBLong) new PBInt(60);
            l_time = PBSystemFunctions.RelativeTime(l_time, l_pole_seconds);
            // The start time set above comes from today's date alone, so it is midnight. The end
            // time is the current date and time.
            l_end_time = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());


                // Records the failed attempt against the request and action with the code "9",
                // then returns -1 without touching the batch tables.
                c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref l_start_time, l_end_time, l_request_id, l_action_id, new PBString("9"), new PBString(""));
            return new PBInt(-1);

        }

        // Write this to the database.
        l_task_number = new PBString("");
        // Pos runs on the upper-cased copy, but Mid runs on the original response. Example: for
        // `<Task TaskNumber="12345" Vers="1">`, Mid from the match gives `TaskNumber="12345"
        // Vers="1">`. The first quote is at 12, so the next Mid gives `12345" Vers="1">`. The
        // closing quote is then at 6, and Mid(1, 5) leaves "12345".
        l_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(l_response), new PBString("TASKNUMBER"));
        if ((bool) (l_pos > (PBLong) new PBInt(0)))
        {
                l_task_number = PBSystemFunctions.Mid(l_response, l_pos);
            l_pos = PBSystemFunctions.Pos(l_task_number, new PBString("\""));
            if ((bool) (l_pos > (PBLong) new PBInt(0)))
            {
                    l_task_number = PBSystemFunctions.Mid(l_task_number, l_pos + (PBLong) new PBInt(1));
                l_pos = PBSystemFunctions.Pos(l_task_number, new PBString("\""));
                if ((bool) (l_pos > (PBLong) new PBInt(0)))
                {
                        l_task_number = PBSystemFunctions.Mid(l_task_number, (PBLong) new PBInt(1), l_pos - (PBLong) new PBInt(1));

                    }

            }
        }

        // Both updates run only when a task number was extracted.
        if ((bool) (l_task_number != new PBString("")))
        {
            IPBValue[] l_status_values = new IPBValue[2];
            l_status_values[0] = l_status_id;
            l_status_values[1] = l_status_desc;

            // Reads the status id and description for confirm code 'D' on the main transaction.
            // Both feed the two updates below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] {"select code_type,confirm_description     from merit_confirm_lookup    where confirm_code = 'D' "}, null), new[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, l_status_values, new[] {PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            l_status_id = (PBLong) l_status_values[0];
            l_status_desc = (PBString) l_status_values[1];
            // With autocommit off, each update below is committed on success or rolled back on
            // failure explicitly.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

            // Stores the task number and status description on each sr_wor_t1_batch row with this
            // release number.
            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"update sr_wor_t1_batch    set wko_tid = ", ",   wko_status_txt = ", "    where rel_no = ", " "}, new IPBValue[] {l_task_number, l_status_desc, l_rel_no}), new IPBValue[] {l_task_number, l_status_desc, l_rel_no}, c__traveller.GetCurrentApplication().sqlca);
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                // Shows the database error text in a message box, undoes this update and returns
                // -1 before the status update runs.
                PBWebFunctions.MessageBox(new PBString("Error"), new PBString("Error updating work order id\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                return new PBInt(-1);
            }

            // The first update is already committed by now, so a failure here rolls back only the
            // status change on sr_wor_batch.
            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new[] {"update sr_wor_batch    set status_id = ", "    where rel_no = ", " "}, new IPBValue[] {l_status_id, l_rel_no}), new IPBValue[] {l_status_id, l_rel_no}, c__traveller.GetCurrentApplication().sqlca);
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                PBWebFunctions.MessageBox(new PBString("Error"), new PBString("Error  updateing work order status\r\n") + c__traveller.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                return new PBInt(-1);
            }

        }
        // Reached after both updates commit, or directly when the response held no task number.
        return new PBInt(0);
    }
}
