using System;
using System.Data;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;
using System.Runtime.CompilerServices;

public partial class c__nvo_ishare : PBNonVisualObject {
	/// <summary>
	/// Escapes &amp;, &lt;, &gt;, " and ' so a value can sit both inside a quoted attribute and
	/// inside element text. For example, A&amp;B&lt;1&gt; becomes A&amp;amp;B&amp;lt;1&amp;gt;.
	/// </summary>
	private static PBString of_xml_escape(PBString as_value) {
		// A null string is handed back as is and is never passed to Escape. It then goes into the
		// XML concatenation unchanged.
		if (PBSystemFunctions.IsNull((PBAny)as_value)) return as_value;
		return new PBString(System.Security.SecurityElement.Escape(as_value.ToString()));
	}
	/// <summary>
	/// Unlinks document doc_id from request_id in four stages, each a PUT of an UNLINKDATA request
	/// to the same URL. The RequestNo unlink runs first, and if it fails the method returns at once
	/// with status -1 and the raw response. Only after that do the customer, address and
	/// property-number unlinks run. Their errors do not stop the loop and are appended to
	/// ls_message. If of_chk_available reports a non-zero status, no call is made and its message
	/// is copied into the result.
	/// </summary>
	[PBFunction("of_unlink_document", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result of_unlink_document(PBString user_id, PBString request_id, PBString doc_id) {
		// ll_max has several jobs in turn. It counts fetched name ids, is reset to 0 and counts
		// address ids, and is then the 1-based index of every later FOR loop.
		PBLong ll_max = PBLong.DefaultValue; // Local variable
		PBLong ll_pos = PBLong.DefaultValue; // Local variable
		PBLong ll_name_id = PBLong.DefaultValue; // Local variable
		PBUnboundedLongArray lla_name_id = new PBUnboundedLongArray(); // Local variable
		PBLong ll_address_id = PBLong.DefaultValue; // Local variable
		PBUnboundedLongArray lla_address_id = new PBUnboundedLongArray(); // Local variable
		// This counts only non-empty property numbers, so lsa_property_no has no gaps. Each
		// address with a blank or null property_no is left out, and no PropertyNo unlink is sent
		// for it.
		PBLong ll_property_idx = PBLong.DefaultValue; // Local variable
		// This holds the RAND(32700) result, a value from 1 to 32700, as text. It is appended as
		// dummyVal so that successive calls use differing URLs. When the string is null or empty,
		// the URL is left without a query string.
		PBString ls_rand = PBString.DefaultValue; // Local variable
		PBString ls_url = PBString.DefaultValue; // Local variable
		PBString ls_xml = PBString.DefaultValue; // Local variable
		PBString ls_response = PBString.DefaultValue; // Local variable
		// This holds doc_id, which is the object key in all four kinds of request body. It is
		// escaped each time it is placed in the XML.
		PBString ls_property_no = PBString.DefaultValue; // Local variable
		PBString ls_prop_no = PBString.DefaultValue; // Local variable
		// This collects one "Unlink Error - <response>" entry per failed customer, address or
		// property call, with no separator between entries. The first-stage failure is not
		// collected here; it is returned directly.
		PBString ls_message = PBString.DefaultValue; // Local variable
		PBUnboundedStringArray lsa_property_no = new PBUnboundedStringArray(); // Local variable
		// A fresh result object is made for each call. Its ws_status is set only on the failure
		// paths in this method.
		c__ws_result lnv_status = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		// This placeholder is replaced by a clone of of_chk_available's result. Later changes to
		// lnv_check therefore do not touch the object that call returned.
		c__ws_result lnv_check = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

		// Declare Cursors
		DB.DBCursor lc_name_no = null; // Cursor
		// This cursor reads address ids for the request. The addresses are fetched and stored
		// before any unlink call is made.
		DB.DBCursor lc_document = null; // Cursor

		// Line 1 : Begin script

		// Line 2 : lnv_check = this.of_chk_available()
		lnv_check = PBSystemFunctions.PBClone(this.of_chk_available());

		// Line 3 : IF lnv_check.ws_status = 0 THEN
		if (lnv_check.ws_status == new PBInt(0)) {

			// Line 4 : ls_rand = String ( RAND ( 32700 ) )
			ls_rand = PBSystemFunctions.String((PBAny)PBSystemFunctions.Rand(new PBInt(32700)));

			// Line 5 : ls_url = f_rs_get_ini_value('DocMgmt','WebServer','twdemo') + "/metadata"
			ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebServer"), new PBString("twdemo")) + new PBString("/metadata");

			// Line 6 : IF NOT ( IsNull ( ls_rand ) OR ls_rand = '' ) THEN
			if (!(PBSystemFunctions.IsNull((PBAny)ls_rand) | ls_rand == new PBString(""))) {

				// Line 7 : ls_url += "?dummyVal=" + ls_rand
				ls_url += new PBString("?dummyVal=") + ls_rand;
			}

			// Line 8 : ls_property_no = doc_id
			ls_property_no = doc_id;

			// Line 9 : ls_xml = "<?xml version=~"1.0~" encoding=~"UTF-8~"?>" + "<urn:metadataRequest xmlns:urn=~"urn:objective.com:applink~">" + "<urn:objects requestType=~"UNLINKDATA~">" + "<urn:object key=~"" + ls_property_no + "~">" + "<urn:properties>" + "<urn:property name=~"RequestNo~">" + "<urn:value>" + String ( request_id ) + "</urn:value>" + "</urn:property>" + "</urn:properties>" + "</urn:object>" + "</urn:objects>" + "</urn:metadataRequest>"
			ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"UNLINKDATA\">") + new PBString("<urn:object key=\"") + of_xml_escape(ls_property_no) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"RequestNo\">") + new PBString("<urn:value>") + of_xml_escape(PBSystemFunctions.String((PBAny)request_id)) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:metadataRequest>");

			// Line 10 : ls_response = f_rs_web_service ( 'PUT' , ls_url , '' , ls_xml , 'DOCUMENT' , '' )
			ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ls_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));

			// Line 11 : ll_pos = Pos ( ls_response , '<urn:failure' )
			ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<urn:failure"));

			// Line 12 : IF ll_pos = 0 THEN
			if (ll_pos == new PBInt(0)) {

				// Line 13 : ll_pos = Pos ( ls_response , '<tns:errorResult' )
				ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<tns:errorResult"));
			}

			// Line 14 : IF ll_pos > 0 THEN
			if (ll_pos > new PBInt(0)) {

				// Line 15 : lnv_status.ws_status = -1
				lnv_status.ws_status = new PBInt(-1);

				// Line 16 : lnv_status.ws_message = "Unlink Error - " + ls_response
				lnv_status.ws_message = new PBString("Unlink Error - ") + ls_response;

				// Line 17 : RETURN lnv_status
				return lnv_status;
			}

			// Line 18 : DECLARE name_no CURSOR FOR select name_id from sr_req_names where request_id = :request_id;
			lc_name_no = new DB.DBCursor("__DBVARPrefix_c1", new string[] { "select name_id from sr_req_names where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

			if (lc_name_no == null) 
				lc_name_no = new DB.DBCursor("__DBVARPrefix_c1", new string[] { "select name_id from sr_req_names where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

			// Line 19 : OPEN name_no;
			DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_name_no);

			// Line 20 : DO
			do {

				// Line 21 : FETCH name_no INTO :ll_name_id;
				IPBValue[] arg1 = new IPBValue[1];
				// The FETCH binds through arg1, so ll_name_id must be read back from arg1[0] after
				// the call. Assigning it beforehand only supplies the slot's current value.
				arg1[0] = ll_name_id;
				nint rtthis1 = PBSession.CurrentSession.rtthis;
				DB.DBCursor cursor1 = lc_name_no;
				DB.DBOutputVarInfo[] outs1 = new DB.DBOutputVarInfo[1];
				outs1[0] = new DB.DBOutputVarInfo(false);
				DB.DBStatement stmt1 = new DB.DBStatement(outs1, DB.DBFetchDirection.Next);
				PBDataType[] outDataTypes1 = new PBDataType[1];
				outDataTypes1[0] = PBDataType.Long;
				// After this call SQLCode is 0 when a row was read, 100 when the rows are used up
				// and -1 on error. Only 0 adds a row, and any other value ends the loop. A request
				// with no names therefore leaves lla_name_id empty and skips the customer stage.
				DB.PBSQL.Fetch(rtthis1, cursor1, stmt1, outDataTypes1, arg1);
				// The value is copied back out of the binding array. Without this step ll_name_id
				// would keep its earlier value.
				ll_name_id = (PBLong)arg1[0];

			// Line 22 : IF sqlca.sqlcode = 0 THEN
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {

				// Line 23 : ll_max ++
				ll_max = ll_max + new PBInt(1);

				// Line 24 : lla_name_id[ll_max] = ll_name_id
				((PBArray)lla_name_id)[lla_name_id.Extend((int)ll_max)] = ll_name_id;
			}
			} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));

			// Line 26 : CLOSE name_no;
			DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_name_no);

			// Line 27 : ll_max = 0
			ll_max = new PBInt(0);

			// Line 28 : DECLARE document CURSOR FOR select address_id from sr_req_addrs where request_id = :request_id;
			lc_document = new DB.DBCursor("__DBVARPrefix_c2", new string[] { "select address_id from sr_req_addrs where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

			if (lc_document == null) 
				lc_document = new DB.DBCursor("__DBVARPrefix_c2", new string[] { "select address_id from sr_req_addrs where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

			// Line 29 : OPEN document;
			DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lc_document);

			// Line 30 : DO
			do {

				// Line 31 : FETCH document INTO :ll_address_id;
				IPBValue[] arg1 = new IPBValue[1];
				// This mirrors the name fetch. ll_address_id is bound through arg1 and read back
				// at the end of this block.
				arg1[0] = ll_address_id;
				nint rtthis1 = PBSession.CurrentSession.rtthis;
				DB.DBCursor cursor1 = lc_document;
				DB.DBOutputVarInfo[] outs1 = new DB.DBOutputVarInfo[1];
				outs1[0] = new DB.DBOutputVarInfo(false);
				DB.DBStatement stmt1 = new DB.DBStatement(outs1, DB.DBFetchDirection.Next);
				PBDataType[] outDataTypes1 = new PBDataType[1];
				outDataTypes1[0] = PBDataType.Long;
				// The loop stops on SQLCode 100 or -1. A failed fetch is never stored, so
				// lla_address_id holds only ids that were really read.
				DB.PBSQL.Fetch(rtthis1, cursor1, stmt1, outDataTypes1, arg1);
				ll_address_id = (PBLong)arg1[0];

			// Line 32 : IF sqlca.sqlcode = 0 THEN
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {

				// Line 33 : ll_max ++
				ll_max = ll_max + new PBInt(1);

				// Line 34 : lla_address_id[ll_max] = ll_address_id
				((PBArray)lla_address_id)[lla_address_id.Extend((int)ll_max)] = ll_address_id;
			}
			} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));

			// Line 36 : CLOSE document;
			DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lc_document);

			// Line 37 : IF Upperbound ( lla_address_id ) > 0 THEN
			if (PBSystemFunctions.UpperBound((PBAny)lla_address_id) > new PBInt(0)) {

				// Line 38 : ll_property_idx = 0
				ll_property_idx = new PBInt(0);

				// Line 40 : FOR ll_max = 1 to Upperbound ( lla_address_id )
				for (ll_max = new PBInt(1); ll_max <= PBSystemFunctions.UpperBound((PBAny)lla_address_id); ll_max++) {

					// Line 41 : ll_address_id = lla_address_id[ll_max]
					ll_address_id = (PBLong)((PBArray)lla_address_id)[ll_max];

					// Line 42 : SELECT property_no INTO :ls_prop_no FROM sr_new_address WHERE address_id = :ll_address_id USING SQLCA;
					IPBValue[] outValues = new IPBValue[] { ls_prop_no };
					// This is a singleton select, one property_no per address id, with the result
					// bound through outValues. The SQLCode of this statement is not checked here.
					// The only filter is the null-or-empty test that follows.
					DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[] { "select property_no     from sr_new_address    where address_id = ", " " }, new IPBValue[] { ll_address_id }), new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) }), new IPBValue[] { ll_address_id }, outValues, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					// The result must be read back from outValues[0], because the select writes
					// into the array and not into ls_prop_no.
					ls_prop_no = (PBString)outValues[0];

					// Line 43 : IF NOT ( IsNull ( ls_prop_no ) OR ls_prop_no = '' ) THEN
					if (!(PBSystemFunctions.IsNull((PBAny)ls_prop_no) | ls_prop_no == new PBString(""))) {

						// Line 44 : ll_property_idx ++
						ll_property_idx = ll_property_idx + new PBInt(1);

						// Line 45 : lsa_property_no[ll_property_idx] = ls_prop_no
						((PBArray)lsa_property_no)[lsa_property_no.Extend((int)ll_property_idx)] = ls_prop_no;
					}
				}
			}

			// Line 49 : IF Upperbound ( lla_name_id ) > 0 THEN
			if (PBSystemFunctions.UpperBound((PBAny)lla_name_id) > new PBInt(0)) {

				// Line 50 : FOR ll_max = 1 to Upperbound ( lla_name_id )
				for (ll_max = new PBInt(1); ll_max <= PBSystemFunctions.UpperBound((PBAny)lla_name_id); ll_max++) {

					// Line 51 : ll_name_id = lla_name_id[ll_max]
					ll_name_id = (PBLong)((PBArray)lla_name_id)[ll_max];

					// Line 52 : ls_xml = "<?xml version=~"1.0~" encoding=~"UTF-8~"?>" + "<urn:metadataRequest xmlns:urn=~"urn:objective.com:applink~">" + "<urn:objects requestType=~"UNLINKDATA~">" + "<urn:object key=~"" + ls_property_no + "~">" + "<urn:properties>" + "<urn:property name=~"CustomerNo~">" + "<urn:value>" + String ( ll_name_id ) + "</urn:value>" + "</urn:property>" + "</urn:properties>" + "</urn:object>" + "</urn:objects>" + "</urn:metadataRequest>"
					ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"UNLINKDATA\">") + new PBString("<urn:object key=\"") + of_xml_escape(ls_property_no) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"CustomerNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_name_id) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:metadataRequest>");

					// Line 53 : ls_response = f_rs_web_service ( 'PUT' , ls_url , '' , ls_xml , 'DOCUMENT' , '' )
					ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ls_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));

					// Line 54 : ll_pos = Pos ( ls_response , '<urn:failure' )
					ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<urn:failure"));

					// Line 55 : IF ll_pos = 0 THEN
					if (ll_pos == new PBInt(0)) {

						// Line 56 : ll_pos = Pos ( ls_response , '<tns:errorResult' )
						ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<tns:errorResult"));
					}

					// Line 57 : IF ll_pos > 0 THEN
					if (ll_pos > new PBInt(0)) {

						// Line 58 : ls_message += "Unlink Error - " + ls_response
						ls_message += new PBString("Unlink Error - ") + ls_response;
					}
				}
			}

			// Line 61 : IF Upperbound ( lla_address_id ) > 0 THEN
			if (PBSystemFunctions.UpperBound((PBAny)lla_address_id) > new PBInt(0)) {

				// Line 62 : FOR ll_max = 1 to Upperbound ( lla_address_id )
				for (ll_max = new PBInt(1); ll_max <= PBSystemFunctions.UpperBound((PBAny)lla_address_id); ll_max++) {

					// Line 63 : ll_address_id = lla_address_id[ll_max]
					ll_address_id = (PBLong)((PBArray)lla_address_id)[ll_max];

					// Line 64 : ls_xml = "<?xml version=~"1.0~" encoding=~"UTF-8~"?>" + "<urn:metadataRequest xmlns:urn=~"urn:objective.com:applink~">" + "<urn:objects requestType=~"UNLINKDATA~">" + "<urn:object key=~"" + ls_property_no + "~">" + "<urn:properties>" + "<urn:property name=~"AddressNo~">" + "<urn:value>" + String ( ll_address_id ) + "</urn:value>" + "</urn:property>" + "</urn:properties>" + "</urn:object>" + "</urn:objects>" + "</urn:metadataRequest>"
					ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"UNLINKDATA\">") + new PBString("<urn:object key=\"") + of_xml_escape(ls_property_no) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"AddressNo\">") + new PBString("<urn:value>") + PBSystemFunctions.String((PBAny)ll_address_id) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:metadataRequest>");

					// Line 65 : ls_response = f_rs_web_service ( 'PUT' , ls_url , '' , ls_xml , 'DOCUMENT' , '' )
					ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ls_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));

					// Line 66 : ll_pos = Pos ( ls_response , '<urn:failure' )
					ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<urn:failure"));

					// Line 67 : IF ll_pos = 0 THEN
					if (ll_pos == new PBInt(0)) {

						// Line 68 : ll_pos = Pos ( ls_response , '<tns:errorResult' )
						ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<tns:errorResult"));
					}

					// Line 69 : IF ll_pos > 0 THEN
					if (ll_pos > new PBInt(0)) {

						// Line 70 : ls_message += "Unlink Error - " + ls_response
						ls_message += new PBString("Unlink Error - ") + ls_response;
					}
				}
			}

			// Line 73 : IF Upperbound ( lsa_property_no ) > 0 THEN
			if (PBSystemFunctions.UpperBound((PBAny)lsa_property_no) > new PBInt(0)) {

				// Line 74 : FOR ll_max = 1 to Upperbound ( lsa_property_no )
				for (ll_max = new PBInt(1); ll_max <= PBSystemFunctions.UpperBound((PBAny)lsa_property_no); ll_max++) {

					// Line 75 : ls_prop_no = lsa_property_no[ll_max]
					ls_prop_no = (PBString)((PBArray)lsa_property_no)[ll_max];

					// Line 76 : ls_xml = "<?xml version=~"1.0~" encoding=~"UTF-8~"?>" + "<urn:metadataRequest xmlns:urn=~"urn:objective.com:applink~">" + "<urn:objects requestType=~"UNLINKDATA~">" + "<urn:object key=~"" + ls_property_no + "~">" + "<urn:properties>" + "<urn:property name=~"PropertyNo~">" + "<urn:value>" + ls_prop_no + "</urn:value>" + "</urn:property>" + "</urn:properties>" + "</urn:object>" + "</urn:objects>" + "</urn:metadataRequest>"
					ls_xml = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:metadataRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"UNLINKDATA\">") + new PBString("<urn:object key=\"") + of_xml_escape(ls_property_no) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"PropertyNo\">") + new PBString("<urn:value>") + of_xml_escape(ls_prop_no) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:metadataRequest>");

					// Line 77 : ls_response = f_rs_web_service ( 'PUT' , ls_url , '' , ls_xml , 'DOCUMENT' , '' )
					ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("PUT"), ls_url, new PBString(""), ls_xml, new PBString("DOCUMENT"), new PBString(""));

					// Line 78 : ll_pos = Pos ( ls_response , '<urn:failure' )
					ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<urn:failure"));

					// Line 79 : IF ll_pos = 0 THEN
					if (ll_pos == new PBInt(0)) {

						// Line 80 : ll_pos = Pos ( ls_response , '<tns:errorResult' )
						ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("<tns:errorResult"));
					}

					// Line 81 : IF ll_pos > 0 THEN
					if (ll_pos > new PBInt(0)) {

						// Line 82 : ls_message += "Unlink Error - " + ls_response
						ls_message += new PBString("Unlink Error - ") + ls_response;
					}
				}
			}

			if (!(PBSystemFunctions.IsNull((PBAny)ls_message) | ls_message == new PBString(""))) {
				lnv_status.ws_status = new PBInt(-1);
				lnv_status.ws_message = ls_message;
			}
		}
		else {

			// Line 86 : lnv_status.ws_status = -1
			lnv_status.ws_status = new PBInt(-1);

			// Line 87 : lnv_status.ws_message = lnv_check.ws_message
			lnv_status.ws_message = lnv_check.ws_message;
		}

		// Line 89 : RETURN lnv_status
		return lnv_status;
	}
}
