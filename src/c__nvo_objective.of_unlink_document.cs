/*
 * Unlinks a document from a request, and from the request's customer names, addresses and property
 * numbers, by sending a series of XML PUT requests to a web service URL read from configuration.
 * of_unlink_document first runs an availability check, then sends the request-level unlink and
 * stops at the first failure there. It then reads name and address ids from the database, looks up
 * a property number for each address, and sends one unlink per name, address and property.
 * Failures in those later calls are collected rather than stopping the run. EscapeXml protects
 * string values placed inside the XML.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_objective : PBNonVisualObject
{
	/// <summary>
	/// On success ws_status is not touched here. It is set to -1 with a message when the
	/// availability check fails, when the request-level unlink fails, or when any later unlink
	/// fails. In that last case the message joins every collected error.
	/// </summary>
	[PBFunction("of_unlink_document", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result of_unlink_document(PBString user_id, PBString request_id, PBString doc_id)
	{
		PBLong idx = PBLong.DefaultValue;
		PBLong rtn = PBLong.DefaultValue;
		PBLong address_no = PBLong.DefaultValue;
		PBUnboundedLongArray addrs = new PBUnboundedLongArray();
		PBString property_no = PBString.DefaultValue;
		PBUnboundedStringArray props = new PBUnboundedStringArray();
		PBLong prop_ctr = PBLong.DefaultValue;
		PBString random_string = PBString.DefaultValue;
		PBString ws_url = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_xml = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString property_id = PBString.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBUnboundedLongArray names = new PBUnboundedLongArray();
		// ws_result_value is what gets returned; ws_result only holds the availability check's
		// outcome.
		c__ws_result ws_result_value = (c__ws_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result ws_result = (c__ws_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		DBCursor __DBVARPrefix_c1 = null;
		DBCursor __DBVARPrefix_c2 = null;

		// The check's result is cloned. A nonzero status ends the call at once, passing its
		// message through with status -1.
		ws_result = (c__ws_result)(PBSystemFunctions.PBClone((PBPowerObject)(this.of_chk_available())));

		if (!(ws_result.ws_status == 0))
		{
			ws_result_value.ws_status = (PBLong)(-1);
			ws_result_value.ws_message = ws_result.ws_message;
			return ws_result_value;
		}

		// Rand(32700) yields a number from 1 to 32700, so the URL gets a suffix such as
		// "?dummyVal=1234" that varies between calls.
		random_string = PBSystemFunctions.String((PBAny)PBSystemFunctions.Rand((PBLong)32700));
		// The base address comes from the DocMgmt/WebServer lookup, with "twdemo" passed as the
		// third argument, and "/metadata" appended.
		ws_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebServer"), new PBString("twdemo")) + new PBString("/metadata");
		if (!(((bool)(PBSystemFunctions.IsNull((PBAny)random_string))) || (bool)(random_string == new PBString(""))))
		{
			ws_url += new PBString("?dummyVal=") + random_string;
		}

			// The escaped document id is the object key in every request below, so all four kinds
			// of unlink target the same document.
			property_id = EscapeXml(doc_id);


			// The request number is escaped because it is a free string that may contain markup
			// characters.
			ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") 
				+ new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">")
				+ new PBString("<urn:objects requestType=\"UNLINKDATA\">")
				+ new PBString("<urn:object key=\"") + property_id + new PBString("\">")
				+ new PBString("<urn:properties>")
				+ new PBString("<urn:property name=\"RequestNo\">")
				+ new PBString("<urn:value>") + EscapeXml(PBSystemFunctions.String((PBAny)request_id)) + new PBString("</urn:value>")
				+ new PBString("</urn:property>")
				+ new PBString("</urn:properties>")
				+ new PBString("</urn:object>")
				+ new PBString("</urn:objects>")
				+ new PBString("</urn:metadataRequest>");

			ls_value = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ws_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));

			// Pos returns 0 when a marker is absent. Either marker found at a positive position
			// counts as a failure, and the whole response text becomes the error.
			rtn = PBSystemFunctions.Pos(ls_value, new PBString("<urn:failure"));
			if (rtn == 0)
			{
				rtn = PBSystemFunctions.Pos(ls_value, new PBString("<tns:errorResult"));
			}

			// Unlike the later loops, a failure here returns immediately, so no name, address or
			// property unlinks are attempted.
			if (rtn > 0)
			{
				ws_result_value.ws_status = (PBLong)(-1);
				ws_result_value.ws_message = new PBString("Unlink Error - ") + ls_value;
				return ws_result_value;
			}

		// Collects every name id linked to the request into names, with request_id bound as the
		// cursor parameter.
		__DBVARPrefix_c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select name_id from sr_req_names where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
		if (__DBVARPrefix_c1 == null)
		{
			__DBVARPrefix_c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select name_id from sr_req_names where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
		}
		;
		PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1);
		// SQLCode 0 appends the fetched id. Any other code, whether no more rows or an error, ends
		// the loop. idx starts at 0, so three rows give names[1..3].
		while (true)
		{
			IPBValue[] __VarList0 = new IPBValue[] { name_id };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, __VarList0);
			name_id = (PBLong)(__VarList0[0]);
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				idx += (PBLong)(1);
				((PBArray)names)[names.Extend((int)idx)] = name_id;
			}

			if (!(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
			{
				break;
			}

		}

		PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c1);

		// idx is reset so address ids also fill from index 1.
		idx = 0;

		__DBVARPrefix_c2 = new DBCursor("__DBVARPrefix_c2", new string[] { "select address_id from sr_req_addrs where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
		if (__DBVARPrefix_c2 == null)
		{
			__DBVARPrefix_c2 = new DBCursor("__DBVARPrefix_c2", new string[] { "select address_id from sr_req_addrs where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
		}
		;
		PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c2);
		while (true)
		{
			IPBValue[] __VarList0 = new IPBValue[] { address_no };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c2, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, __VarList0);
			address_no = (PBLong)(__VarList0[0]);
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				idx += (PBLong)(1);
				((PBArray)addrs)[addrs.Extend((int)idx)] = address_no;
			}

			if (!(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
			{
				break;
			}

		}

		PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c2);

		// Each address gets a singleton lookup of its property number. Null or empty results are
		// skipped, so props can be shorter than addrs, and duplicates are kept. Addresses 10, 11
		// and 12 with "P1", null and "P1" give props = ["P1", "P1"].
		if ((int)PBSystemFunctions.UpperBound((PBAny)addrs) > 0)
		{
			prop_ctr = 0;
			for (idx = 1; (int)idx <= (int)PBSystemFunctions.UpperBound((PBAny)addrs); idx += (PBLong)1)
			{
				address_no = (PBLong)((PBArray)addrs)[idx];
				{
					IPBValue[] __VarList0 = new IPBValue[] { property_no };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select property_no     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { address_no }, __VarList0, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					property_no = (PBString)(__VarList0[0]);
				}

				if (!(((bool)(PBSystemFunctions.IsNull((PBAny)property_no))) || (bool)(property_no == new PBString(""))))
				{
					prop_ctr += (PBLong)(1);
					((PBArray)props)[props.Extend((int)prop_ctr)] = property_no;
				}

			}

		}

		// One PUT per name sends a CustomerNo unlink. The value is the numeric id turned into
		// digits, so it is not escaped.
		if ((int)PBSystemFunctions.UpperBound((PBAny)names) > 0)
		{
			for (idx = 1; (int)idx <= (int)PBSystemFunctions.UpperBound((PBAny)names); idx += (PBLong)1)
			{
				name_id = (PBLong)((PBArray)names)[idx];
				ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") 
					+ new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">")
					+ new PBString("<urn:objects requestType=\"UNLINKDATA\">")
					+ new PBString("<urn:object key=\"") + property_id + new PBString("\">")
					+ new PBString("<urn:properties>")
					+ new PBString("<urn:property name=\"CustomerNo\">")
					+ new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)name_id) + new PBString("</urn:value>")
					+ new PBString("</urn:property>")
					+ new PBString("</urn:properties>")
					+ new PBString("</urn:object>")
					+ new PBString("</urn:objects>")
					+ new PBString("</urn:metadataRequest>");
				// The response is checked the same way as the request-level call, but a failure is
				// only recorded here.
				ls_value = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ws_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));
				rtn = PBSystemFunctions.Pos(ls_value, new PBString("<urn:failure"));
				if (rtn == 0)
				{
					rtn = PBSystemFunctions.Pos(ls_value, new PBString("<tns:errorResult"));
				}

				if (rtn > 0)
				{
					// Errors are appended back to back with no separator, so several failures read
					// as one long message.
					ls_error += new PBString("Unlink Error - ") + ls_value;
				}

			}

		}

		// Addresses are unlinked next with AddressNo, again one PUT per id, with failures
		// collected.
		if ((int)PBSystemFunctions.UpperBound((PBAny)addrs) > 0)
		{
			for (idx = 1; (int)idx <= (int)PBSystemFunctions.UpperBound((PBAny)addrs); idx += (PBLong)1)
			{
				address_no = (PBLong)((PBArray)addrs)[idx];
				ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") 
					+ new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">")
					+ new PBString("<urn:objects requestType=\"UNLINKDATA\">")
					+ new PBString("<urn:object key=\"") + property_id + new PBString("\">")
					+ new PBString("<urn:properties>")
					+ new PBString("<urn:property name=\"AddressNo\">")
					+ new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)address_no) + new PBString("</urn:value>")
					+ new PBString("</urn:property>")
					+ new PBString("</urn:properties>")
					+ new PBString("</urn:object>")
					+ new PBString("</urn:objects>")
					+ new PBString("</urn:metadataRequest>");
				ls_value = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ws_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));
				rtn = PBSystemFunctions.Pos(ls_value, new PBString("<urn:failure"));
				if (rtn == 0)
				{
					rtn = PBSystemFunctions.Pos(ls_value, new PBString("<tns:errorResult"));
				}

				if (rtn > 0)
				{
					ls_error += new PBString("Unlink Error - ") + ls_value;
				}

			}

		}

		// Property numbers come from database strings and are escaped before insertion, unlike the
		// numeric ids.
		if ((int)PBSystemFunctions.UpperBound((PBAny)props) > 0)
		{
			for (idx = 1; (int)idx <= (int)PBSystemFunctions.UpperBound((PBAny)props); idx += (PBLong)1)
			{
				property_no = (PBString)((PBArray)props)[idx];
				ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") 
					+ new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">")
					+ new PBString("<urn:objects requestType=\"UNLINKDATA\">")
					+ new PBString("<urn:object key=\"") + property_id + new PBString("\">")
					+ new PBString("<urn:properties>")
					+ new PBString("<urn:property name=\"PropertyNo\">")
					+ new PBString("<urn:value>") + EscapeXml(property_no) + new PBString("</urn:value>")
					+ new PBString("</urn:property>")
					+ new PBString("</urn:properties>")
					+ new PBString("</urn:object>")
					+ new PBString("</urn:objects>")
					+ new PBString("</urn:metadataRequest>");
				ls_value = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ws_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));
				rtn = PBSystemFunctions.Pos(ls_value, new PBString("<urn:failure"));
				if (rtn == 0)
				{
					rtn = PBSystemFunctions.Pos(ls_value, new PBString("<tns:errorResult"));
				}

				if (rtn > 0)
				{
					ls_error += new PBString("Unlink Error - ") + ls_value;
				}

			}

		}

		// A null or empty error string means every later unlink succeeded, and the result is
		// returned unchanged.
		if (!(((bool)(PBSystemFunctions.IsNull((PBAny)ls_error))) || (bool)(ls_error == new PBString(""))))
		{
			ws_result_value.ws_status = (PBLong)(-1);
			ws_result_value.ws_message = ls_error;
		}

		return ws_result_value;

	}

	/// <summary>
	/// A null input is returned as is, so callers keep null rather than getting text. Otherwise
	/// SecurityElement.Escape replaces &amp;, &lt;, &gt;, " and ' with entities, for example
	/// "A&amp;B&lt;1" becomes "A&amp;amp;B&amp;lt;1".
	/// </summary>
	private static PBString EscapeXml(PBString value)
	{
		if ((bool)(PBSystemFunctions.IsNull((PBAny)value)))
		{
			return value;
		}
		return new PBString(System.Security.SecurityElement.Escape(value.ToString()));
	}
}
