/*
 * Sends one synchronous HTTP request through a COM XMLHTTP object and returns the response text,
 * or an error marker string. A type code picks an INI section (GIS or DocMgmt) that supplies the
 * debug flag, Content-Type, error-logging flag and COM ProgID, and for GIS and DORSARIX also turns
 * on SOAP headers. The mode then picks a GET, POST or PUT branch. Each branch opens the object,
 * sets headers, sends, and reads the status and body back. Afterwards, if logging is on and the
 * result looks like a failure, an entry is appended to a log file.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// Holds the function as a static method, so callers need no instance and the empty constructor
/// does no work.
/// </summary>
[PBGroup("f_rs_web_service", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_web_service : PBFunction_Object
{
	#region Constructors, Destructors, and Finalizers

	public c__f_rs_web_service () : base()
	{
	}

	#endregion

	#region Methods

	/// <summary>
	/// a_mode is GET, POST or PUT; a_args is appended to the URL for GET only; a_xml is the body
	/// for POST and PUT; a_type selects the settings; a_soap_action feeds the SOAPAction header of
	/// SOAP POSTs. The result is the raw response text. If the status is 300 or more, that text
	/// gets the prefix "errorResult ". If a runtime error is caught, the result is a fixed
	/// errorResult marker. For example, status 404 with body "Not Found" returns "errorResult Not
	/// Found".
	/// </summary>
	[PBFunction("f_rs_web_service", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_web_service (PBString a_mode, PBString a_url, PBString a_args, PBString a_xml, PBString a_type, PBString a_soap_action)
	{
		PBLong il_post_result = PBLong.DefaultValue;
		PBLong il_status = PBLong.DefaultValue;
		PBLong ll_content_length = PBLong.DefaultValue;
		PBInt li_file = PBInt.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBString ls_url = PBString.DefaultValue;
		PBString ls_args = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_response = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString ls_debug = PBString.DefaultValue;
		PBString ls_wr_header = PBString.DefaultValue;
		PBString ls_log_error = PBString.DefaultValue;
		PBString ls_xmlobject = PBString.DefaultValue;
		PBString ls_statustext = PBString.DefaultValue;
		PBString ls_logstring = PBString.DefaultValue;
		PBString ls_log_file_name = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_system = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_soap_action = PBString.DefaultValue;
		PBBoolean lb_filesystem = new PBBoolean(false);
		PBBoolean lb_soap = PBBoolean.DefaultValue;
		PBOleObject ole_obj = null;
		PBRuntimeError err = null;

		ls_mode = a_mode;
		ls_url = a_url;
		ls_args = a_args;
		ls_xml = a_xml;
		ls_type = a_type;
		// ls_request only collects header lines for the POST debug dialog and is never sent.
		ls_request = new PBString("");
		ls_soap_action = a_soap_action;
	
		// Get Web Service Client INI file settings
		if ((bool)(ls_type == new PBString("GIS")))
		{
			// GIS reads its settings from the GIS section and is one of two types that enable the
			// SOAP headers in the POST branch.
			lb_filesystem = new PBBoolean(true);
			lb_soap = new PBBoolean(true);
			ls_debug = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("DebugOn"), new PBString("N"));
			ls_wr_header = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("WebRequestHeader"), new PBString("text/xml"));
			ls_log_error = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("LogError"), new PBString("N"));
			ls_xmlobject = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("GIS"), new PBString("XMLObject"), new PBString("Msxml2.XMLHTTP.4.0"));

		}
		else
		{
			if ((bool)(ls_type == new PBString("DOCUMENT")))
			{
				// DOCUMENT and DORSARIX share the DocMgmt section, and only these two read System,
				// which names the error log file.
				ls_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
				ls_debug = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DebugOn"), new PBString("N"));
				ls_wr_header = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebRequestHeader"), new PBString("text/xml"));
				ls_log_error = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("LogError"), new PBString("N"));
				ls_xmlobject = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("XMLObject"), new PBString("Msxml2.XMLHTTP.4.0"));

			}
			else
			{
				// A type matching none of the three reads no settings, so the debug and logging
				// flags keep their defaults and never equal "Y".
				if ((bool)(ls_type == new PBString("DORSARIX")))
				{
					// DORSARIX reads the same DocMgmt keys as DOCUMENT but also enables SOAP
					// headers for POST.
					lb_soap = new PBBoolean(true);
					ls_system = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
					ls_debug = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DebugOn"), new PBString("N"));
					ls_wr_header = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebRequestHeader"), new PBString("text/xml"));
					ls_log_error = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("LogError"), new PBString("N"));
					ls_xmlobject = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("XMLObject"), new PBString("Msxml2.XMLHTTP.4.0"));

				}
			}
		}

		// Content-Length is the UTF-8 byte count of the body, as the HTTP component sends it.
		ll_content_length = PBSystemFunctions.Len(PBSystemFunctions.Blob(ls_xml, new PBEncodingValue(PBEncoding.UTF8)));

		try
		{

			// Binds the wrapper to the COM class named by the XMLObject setting. Every branch
			// drives it in the order open, setrequestheader, send, because XMLHTTP accepts headers
			// only after open and before send.
			ole_obj = (PBOleObject)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBOleObject));
			il_post_result = (PBLong)ole_obj.connectToNewObject(ls_xmlobject);
			// Only the exact upper-case modes GET, POST and PUT are handled. Any other mode skips
			// every request and returns the response variable's default.
			if ((bool)(ls_mode == new PBString("GET")))
			{
				// The arguments are appended with no separator, so a_args must carry its own "?"
				// or "&": a_url "svc/find" with a_args "?id=5" gives "svc/find?id=5".
				ls_logstring = ls_url + ls_args;
				if ((bool)(ls_debug == new PBString("Y")))
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + ls_url + new PBString("\r\n") + new PBString("Args: ") + ls_args + new PBString("\r\n") + new PBString("URL/ARGS: ") + ls_url + ls_args, new PBIconValue(PBIcon.Exclamation));
				}
				// The third open argument is false, which makes the call synchronous, so status
				// and responsetext can be read as soon as send returns.
				ole_obj.__invoke_method(new PBString("open"), new PBUInt(3), new PBUnboundedAnyArray(new PBAny[] {new PBString("GET"), ls_logstring, new PBBoolean(false)}), PBBoolean.True);
				ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Content-Type"), ls_wr_header}), PBBoolean.True);
				if ((bool)(ls_xmlobject == new PBString("Microsoft.XMLHTTP")))
				{
					// Connection: Close is added only when the older Microsoft.XMLHTTP ProgID is
					// configured.
					ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Connection"), new PBString("Close")}), PBBoolean.True);
				}
				// GET sends no body; a_xml plays no part here beyond the byte count taken earlier.
				ole_obj.__invoke_method(new PBString("send"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[] {}), PBBoolean.True);
				ls_statustext = (PBString)((PBExtObject)ole_obj)[new PBString("statustext"), PBBoolean.True];
				il_status = (PBLong)((PBExtObject)ole_obj)[new PBString("status"), PBBoolean.True];
				ls_response = (PBString)((PBExtObject)ole_obj)[new PBString("responsetext"), PBBoolean.True];
				// Any status of 300 or more counts as failure. A dialog is shown even with
				// debugging off, and the returned text gets the "errorResult " prefix that the log
				// check below searches for.
				if ((bool)(il_status >= (PBLong)new PBInt(300)))
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("GET Request Failed"), new PBString(" <tns:errorResult Error>") + new PBString("Status Code: ") + PBSystemFunctions.String((PBAny)il_status) + new PBString("\r\n") + new PBString("Response: ") + ls_response, new PBIconValue(PBIcon.Exclamation));
					ls_response = new PBString("errorResult ") + ls_response;
				}
				if ((bool)(ls_debug == new PBString("Y")))
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("GET Response"), ls_response, new PBIconValue(PBIcon.Exclamation));
				}
			}
			else
			{
				if ((bool)(ls_mode == new PBString("POST")))
				{
					if ((bool)(ls_debug == new PBString("Y")))
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + ls_url + new PBString("\r\n") + new PBString("XML: ") + ls_xml, new PBIconValue(PBIcon.Exclamation));
					}
					ole_obj.__invoke_method(new PBString("open"), new PBUInt(3), new PBUnboundedAnyArray(new PBAny[] {new PBString("POST"), ls_url, new PBBoolean(false)}), PBBoolean.True);
					if ((bool)(lb_soap == new PBBoolean(true)))
					{
						// An empty a_soap_action still sends the header, with a value of two
						// literal quote characters instead of omitting it.
						if ((bool)(ls_soap_action == new PBString("")))
						{
							ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("SOAPAction"), new PBString("\"\"")}), PBBoolean.True);
							ls_request = ls_request + new PBString("RequestHeader: SOAPAction: ") + new PBString("\"\"") + new PBString("\r\n");
						}
						else
						{
							ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("SOAPAction"), ls_soap_action}), PBBoolean.True);
							ls_request = ls_request + new PBString("RequestHeader: SOAPAction: ") + ls_soap_action + new PBString("\r\n");
						}
						// Only GIS and DORSARIX set lb_soap, so DOCUMENT posts without SOAPAction
						// or this Content-Length.
						if ((bool)(ll_content_length > (PBLong)new PBInt(0)))
						{
							// The value is a byte count, which can exceed the character count: a
							// body of "<a>é</a>" is 8 characters but 9 bytes.
							ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Content-Length"), ll_content_length}), PBBoolean.True);
						}
					}
					// Content-Type is set on every POST after any SOAP headers, and its line is
					// the last one added to ls_request.
					ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Content-Type"), ls_wr_header}), PBBoolean.True);
					ls_request = ls_request + new PBString("RequestHeader: Content-Type: ") + ls_wr_header;
					if ((bool)(ls_debug == new PBString("Y")))
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + ls_url + new PBString("\r\n") + ls_request + new PBString("\r\n") + new PBString("XML: ") + ls_xml, new PBIconValue(PBIcon.Exclamation));
					}
					if ((bool)(ls_xmlobject == new PBString("Microsoft.XMLHTTP")))
					{
						ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Connection"), new PBString("Close")}), PBBoolean.True);
						if ((bool)(ll_content_length > (PBLong)new PBInt(0)))
						{
							ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Content-Length"), ll_content_length}), PBBoolean.True);
						}
					}
					// The XML string is the single send argument and becomes the request body.
					ole_obj.__invoke_method(new PBString("send"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {ls_xml}), PBBoolean.True);
					ls_statustext = (PBString)((PBExtObject)ole_obj)[new PBString("statustext"), PBBoolean.True];
					il_status = (PBLong)((PBExtObject)ole_obj)[new PBString("status"), PBBoolean.True];
					ls_response = (PBString)((PBExtObject)ole_obj)[new PBString("responsetext"), PBBoolean.True];
					// Unlike GET, the debug dialog with the response appears only when the status
					// is below 300.
					if ((bool)(il_status >= (PBLong)new PBInt(300)))
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("POST Request Failed"), new PBString("<tns:errorResult Error>") + new PBString("Status Code: ") + PBSystemFunctions.String((PBAny)il_status) + new PBString("\r\n") + new PBString("Response: ") + ls_response);
						ls_response = new PBString("errorResult ") + ls_response;
					}
					else
					{
						if ((bool)(ls_debug == new PBString("Y")))
						{
							Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("POST Response"), new PBString("Response: ") + ls_response);
						}
					}
				}
				else
				{
					if ((bool)(ls_mode == new PBString("PUT")))
					{
						if ((bool)(ls_debug == new PBString("Y")))
						{
							Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("URL/ARGS"), new PBString("URL: ") + ls_url + new PBString("\r\n") + new PBString("XML: ") + ls_xml, new PBIconValue(PBIcon.Exclamation));
						}
						// PUT follows the POST steps but never sets SOAPAction, even for GIS and
						// DORSARIX, and sets Content-Length only with Microsoft.XMLHTTP.
						ole_obj.__invoke_method(new PBString("open"), new PBUInt(3), new PBUnboundedAnyArray(new PBAny[] {new PBString("PUT"), ls_url, new PBBoolean(false)}), PBBoolean.True);
						ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Content-Type"), ls_wr_header}), PBBoolean.True);
						if ((bool)(ls_xmlobject == new PBString("Microsoft.XMLHTTP")))
						{
							ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Connection"), new PBString("Close")}), PBBoolean.True);
							if ((bool)(ll_content_length > (PBLong)new PBInt(0)))
							{
								ole_obj.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] {new PBString("Content-Length"), ll_content_length}), PBBoolean.True);
							}
						}
						ole_obj.__invoke_method(new PBString("send"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] {ls_xml}), PBBoolean.True);
						ls_statustext = (PBString)((PBExtObject)ole_obj)[new PBString("statustext"), PBBoolean.True];
						il_status = (PBLong)((PBExtObject)ole_obj)[new PBString("status"), PBBoolean.True];
						ls_response = (PBString)((PBExtObject)ole_obj)[new PBString("responsetext"), PBBoolean.True];
						if ((bool)(il_status >= (PBLong)new PBInt(300)))
						{
							Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("PUT Request Failed"), new PBString("<tns:errorResult Error>") + new PBString("Status Code: ") + PBSystemFunctions.String((PBAny)il_status) + new PBString("\r\n") + new PBString("Response: ") + ls_response);
							ls_response = new PBString("errorResult ") + ls_response;
						}
						else
						{
							if ((bool)(ls_debug == new PBString("Y")))
							{
								Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("PUT Response"), new PBString("Response: ") + ls_response);
							}
						}
					}
				}
			}
			// Releases the COM object after whichever branch ran.
			ole_obj.disconnectObject();

		}
		#region "Catch Blocks"
		catch (PBRuntimeErrorE ex)
		{
			// Only PowerBuilder runtime errors are caught. The error object is kept in err, and
			// the caller gets a fixed marker instead of response text.
			err = ex.E;
			ls_response = new PBString("<tns:errorResult Error Connecting to Web Service>");
		}
		#endregion

		if ((bool)(ls_log_error == new PBString("Y")))
		{
			// Logs when the status is 300 or more, or when the response contains the lower-case
			// "error" anywhere. That covers the "errorResult" prefix and the catch marker, and
			// also a successful body that merely contains the word.
			if ((bool)(il_status >= (PBLong)new PBInt(300) | PBSystemFunctions.Pos(ls_response, new PBString("error")) > (PBLong)new PBInt(0)))
			{
				if ((bool)(ls_mode == new PBString("GET")))
				{
					// For GET the logged payload is the argument string; for other modes it is the
					// XML body.
					ls_logstring = ls_args;
				}
				else
				{
					ls_logstring = ls_xml;
				}
				// ls_system is read from the INI only for DOCUMENT and DORSARIX. For GIS it keeps
				// its default value, so the file name is built from that default plus "Err.log".
				ls_log_file_name = ls_system + new PBString("Err.log");
				// The log opens in line mode for shared append, so existing entries stay and each
				// call adds one block.
				li_file = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_log_file_name, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.Shared), new PBWriteModeValue(PBWriteMode.Append));
				// Each entry holds today's date and current time, the URL, the payload under an
				// "XML:" label and the response as the error, each line ending in CR LF.
				ls_error = PBSystemFunctions.String((PBAny)PBSystemFunctions.Today()) + new PBString(" ") + PBSystemFunctions.String((PBAny)PBSystemFunctions.Now()) + new PBString("\r\n") + new PBString("URL: ") + ls_url + new PBString("\r\n") + new PBString("XML: ") + ls_logstring + new PBString("\r\n") + new PBString("Error: ") + ls_response + new PBString("\r\n");
				Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(li_file, ls_error);
				Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_file);
			}
		}
		// Returns the response text, the prefixed text, the catch marker, or the default when no
		// mode matched.
		return ls_response;
	}

	#endregion

}
