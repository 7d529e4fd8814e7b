/*
 * Builds an XML work-order request for one service request, posts it to a web service whose URL
 * comes from the ini settings, and records the returned request number against the request's batch
 * rows. A single static function does this in sequence. It reads the request row, turns codes into
 * display names with lookup selects, and gathers location, requester address, contact and
 * coordinate data. It then escapes free text and appends the fields to request_xml in a fixed
 * order. Every query runs on the application's shared sqlca transaction, and nothing is returned:
 * the result shows only in the database updates or in a message box on an error response.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
/// <summary>
/// Registers this class with the runtime as the global function group of the same name.
/// </summary>
[PBGroup( "f_rs_create_reflect_workorder", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null )]
public class c__f_rs_create_reflect_workorder : PBFunction_Object
{
	/// <summary>
	/// Returns the native runtime handle of the current web session. Every PBSQL call below passes
	/// it, so the function has to run inside an active session.
	/// </summary>
	private static IntPtr CurrentRuntime()
	{
		return ( Sybase.PowerBuilder.Web.PBSession.CurrentSession ).rtthis;
	}

	/// <summary>
	/// The request id keys every lookup. The action id is used only in string form, to find the
	/// batch row after a successful call. The function returns without any database write when the
	/// request row isn't found, when no web server is configured, or when the response reports
	/// failure or an error.
	/// </summary>
	[PBFunction( "f_rs_create_reflect_workorder", PBModifier.Public, PBFunctionType.Function )]
	public static void f_rs_create_reflect_workorder( PBLong a_req_id , PBLong a_act_id )
	{
		PBLong	lAct_id = PBLong.DefaultValue;
		PBLong	lReq_id = PBLong.DefaultValue;
		PBLong	lAddr_id = PBLong.DefaultValue;
		PBLong	lLocation_id = PBLong.DefaultValue;
		PBLong	lName_id = PBLong.DefaultValue;
		PBLong	lPos = PBLong.DefaultValue;
		PBLong	lIdx = PBLong.DefaultValue;
		PBLong	lWko_id = PBLong.DefaultValue;
		PBLong	lStatus_id = PBLong.DefaultValue;
		PBLong	lRel_no = PBLong.DefaultValue;
		PBLong	lLen = PBLong.DefaultValue;
		PBLong	lStart = PBLong.DefaultValue;
		PBString	sServiceCode = PBString.DefaultValue;
		PBString	sRequestCode = PBString.DefaultValue;
		PBString	sFunctionCode = PBString.DefaultValue;
		PBString	sStatusCode = PBString.DefaultValue;
		PBString	sDetailText = PBString.DefaultValue;
		PBString	sWebServer = PBString.DefaultValue;
		PBString	sSurname = PBString.DefaultValue;
		PBString	sGivenNames = PBString.DefaultValue;
		PBString	sTitle = PBString.DefaultValue;
		PBString	sTelephone = PBString.DefaultValue;
		PBString	sMobile = PBString.DefaultValue;
		PBString	sWorkPhone = PBString.DefaultValue;
		PBString	sEmail = PBString.DefaultValue;
		PBString	sPriorityName = PBString.DefaultValue;
		PBString	sServiceName = PBString.DefaultValue;
		PBString	sRequestName = PBString.DefaultValue;
		PBString	sFunctionName = PBString.DefaultValue;
		PBString	sStatusName = PBString.DefaultValue;
		PBString	sLocationAddr = PBString.DefaultValue;
		PBString	sNameType = PBString.DefaultValue;
		PBString	sCompanyName = PBString.DefaultValue;
		PBString	request_xml = PBString.DefaultValue;
		PBString	s_response = PBString.DefaultValue;
		PBString	sAssetSrn = PBString.DefaultValue;
		PBString	sPriorityCode = PBString.DefaultValue;
		PBString	sWkoUserTid = PBString.DefaultValue;
		PBString	sReq_id = PBString.DefaultValue;
		PBString	sAct_id = PBString.DefaultValue;
		PBString	sOverrideInd = PBString.DefaultValue;
		PBString	sCentreCode = PBString.DefaultValue;
		PBString	sReceived = PBString.DefaultValue;
		PBString	sInstText = PBString.DefaultValue;
		PBString	sRequestState = PBString.DefaultValue;
		PBString	sLocationState = PBString.DefaultValue;
		PBString	sPostcode = PBString.DefaultValue;
		PBString	sRequestAddr = PBString.DefaultValue;
		PBString	sAssetConfig = PBString.DefaultValue;
		PBString	sReceivedBy = PBString.DefaultValue;
		PBString	sOfficerName = PBString.DefaultValue;
		PBString	sYCoord = PBString.DefaultValue;
		PBString	sXCoord = PBString.DefaultValue;
		PBDateTime	dtRequestDate = PBDateTime.DefaultValue;
		PBDateTime	dtRequestTime = PBDateTime.DefaultValue;
		// str_location describes the work location and str_addr the requester's address. Each is
		// filled by f_rs_get_addr_info from its s_address_id, and both are created through the
		// session so the runtime owns them.
		c__st_rs_other_addr	str_addr = ( c__st_rs_other_addr )( ( IPBSession )PBSessionBase.GetCurrentSession() ).CreateInstance( typeof( c__st_rs_other_addr ) );
		c__st_rs_other_addr	str_location = ( c__st_rs_other_addr )( ( IPBSession )PBSessionBase.GetCurrentSession() ).CreateInstance( typeof( c__st_rs_other_addr ) );
		// Carries the call parameters to f_rs_web_service_call. It is filled only after the XML is
		// complete and a server URL is known.
		c__st_rs_web_service	webservice = ( c__st_rs_web_service )( ( IPBSession )PBSessionBase.GetCurrentSession() ).CreateInstance( typeof( c__st_rs_web_service ) );
		// ls_sql, ls_cursor and ls_into are reused by every query in turn. Each statement rebuilds
		// them before use, so nothing carries over between queries.
		DBStatement	ls_sql;
		DBCursor	ls_cursor;
		IPBValue[]	ls_into;

		lReq_id = a_req_id;
		lAct_id = a_act_id;
		// String forms of the ids, used as host variables in the batch-table statements at the
		// end.
		sReq_id = PBSystemFunctions.String( ( PBAny )lReq_id );
		sAct_id = PBSystemFunctions.String( ( PBAny )lAct_id );
		// Reads ini section "Asset", key "WebConfig", with an empty default. The value is sent as
		// clientKey at the head of the XML, and it is read before the request row is checked.
		sAssetConfig = c__f_rs_get_ini_value.f_rs_get_ini_value( new PBString( "Asset" ) , new PBString( "WebConfig" ) , new PBString( "" ) );
		// Each select follows the same pattern. The output variables go into ls_into, PBSQL.Select
		// writes the fetched columns back into that array, and the casts below copy them out. The
		// array, the column list and the PBDataType list must keep the same order and count, which
		// is 13 entries here.
		ls_into = new IPBValue[] { dtRequestDate, dtRequestTime, sServiceCode, sRequestCode, sFunctionCode, sStatusCode, lAddr_id, lLocation_id, lName_id, sCentreCode, sReceived, sPriorityCode, sReceivedBy };
		// The SQL is split into fragments with a host variable between each pair: the inner
		// DBStatement binds lReq_id after "request_id =". The outer one declares one output
		// descriptor per selected column.
		ls_sql = new DBStatement( new DBStatement( new string[] { "select request_date,request_time,service_code,request_code,function_code,   status_code,address_id,location_id,name_id,centre_code,received_code,priority_code,received_by     from sr_requests    where request_id = ", " " }, new IPBValue[] { lReq_id } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
		PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { lReq_id }, ls_into, new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		dtRequestDate = ( PBDateTime )ls_into[0];
		dtRequestTime = ( PBDateTime )ls_into[1];
		sServiceCode = ( PBString )ls_into[2];
		sRequestCode = ( PBString )ls_into[3];
		sFunctionCode = ( PBString )ls_into[4];
		sStatusCode = ( PBString )ls_into[5];
		lAddr_id = ( PBLong )ls_into[6];
		lLocation_id = ( PBLong )ls_into[7];
		lName_id = ( PBLong )ls_into[8];
		sCentreCode = ( PBString )ls_into[9];
		sReceived = ( PBString )ls_into[10];
		sPriorityCode = ( PBString )ls_into[11];
		sReceivedBy = ( PBString )ls_into[12];
		// SQLCode is 0 only when the row was fetched. A not-found result and a database error both
		// skip the whole body, so no XML is built, no call is made and no message is shown.
		if( ( c__traveller.GetCurrentApplication().sqlca.SQLCode != ( PBLong )new PBInt( 0 ) ) )
		{
			//No data to process, exit
		}
		else
		{
			// A null function code becomes empty, so the test before the function lookup can skip
			// it cleanly.
			if( PBSystemFunctions.IsNull( ( PBAny )( sFunctionCode ) ) )
			{
				sFunctionCode = new PBString( "" );
			}
			// The detail text, fetched by request id, later becomes the Request Comments field.
			sDetailText = c__f_rs_get_detail_text.f_rs_get_detail_text( lReq_id );
			// Ampersand has to be replaced first. If it ran after the other replacements, the '&'
			// they add would be escaped again, turning "&lt;" into "&amp;lt;". The same order is
			// used for every free-text value put into the XML.
			sDetailText = c__f_global_replace.f_global_replace( sDetailText , new PBString( "&" ) , new PBString( "&amp;" ) );
			sDetailText = c__f_global_replace.f_global_replace( sDetailText , new PBString( "<" ) , new PBString( "&lt;" ) );
			sDetailText = c__f_global_replace.f_global_replace( sDetailText , new PBString( ">" ) , new PBString( "&gt;" ) );
			sDetailText = c__f_global_replace.f_global_replace( sDetailText , new PBString( "'" ) , new PBString( "&apos;" ) );
			sDetailText = c__f_global_replace.f_global_replace( sDetailText , new PBString( "\"" ) , new PBString( "&quot;" ) );
			sInstText = c__f_rs_get_inst_text.f_rs_get_inst_text( lReq_id );
			sInstText = c__f_global_replace.f_global_replace( sInstText , new PBString( "&" ) , new PBString( "&amp;" ) );
			sInstText = c__f_global_replace.f_global_replace( sInstText , new PBString( "<" ) , new PBString( "&lt;" ) );
			sInstText = c__f_global_replace.f_global_replace( sInstText , new PBString( ">" ) , new PBString( "&gt;" ) );
			sInstText = c__f_global_replace.f_global_replace( sInstText , new PBString( "'" ) , new PBString( "&apos;" ) );
			sInstText = c__f_global_replace.f_global_replace( sInstText , new PBString( "\"" ) , new PBString( "&quot;" ) );
			// The received_code value is overwritten with its display name in the same variable,
			// so the code itself isn't kept after this select.
			ls_into = new IPBValue[] { sReceived };
			ls_sql = new DBStatement( new DBStatement( new string[] { "select received_name     from sr_how_received    where received_code = ", " " }, new IPBValue[] { sReceived } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
			PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { sReceived }, ls_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			sReceived = ( PBString )ls_into[0];
			ls_into = new IPBValue[] { sServiceName };
			ls_sql = new DBStatement( new DBStatement( new string[] { "select service_name     from sr_service_types    where service_code = ", " " }, new IPBValue[] { sServiceCode } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
			PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { sServiceCode }, ls_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			sServiceName = ( PBString )ls_into[0];
			// A missing lookup row gives null, which becomes empty so the field is still written
			// as an empty element.
			if( PBSystemFunctions.IsNull( ( PBAny )( sServiceName ) ) )
			{
				sServiceName = new PBString( "" );
			}
			ls_into = new IPBValue[] { sRequestName };
			// Request names are keyed by service and request code together, so the same request
			// code under another service resolves to a different name.
			ls_sql = new DBStatement( new DBStatement( new string[] { "select request_name     from sr_request_types    where service_code = ", " and    request_code = ", " " }, new IPBValue[] { sServiceCode, sRequestCode } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
			PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { sServiceCode, sRequestCode }, ls_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			sRequestName = ( PBString )ls_into[0];
			if( PBSystemFunctions.IsNull( ( PBAny )( sRequestName ) ) )
			{
				sRequestName = new PBString( "" );
			}
			// The function lookup runs only when the request has a function code, keyed by
			// service, request and function code.
			if( ( sFunctionCode != new PBString( "" ) ) )
			{
				ls_into = new IPBValue[] { sFunctionName, sOverrideInd };
				ls_sql = new DBStatement( new DBStatement( new string[] { "select function_name,oride_ind     from sr_request_fncts    where service_code = ", " and    request_code = ", " and    function_code = ", " " }, new IPBValue[] { sServiceCode, sRequestCode, sFunctionCode } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
				PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { sServiceCode, sRequestCode, sFunctionCode }, ls_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
				sFunctionName = ( PBString )ls_into[0];
				sOverrideInd = ( PBString )ls_into[1];
				if( PBSystemFunctions.IsNull( ( PBAny )( sFunctionName ) ) )
				{
					sFunctionName = new PBString( "" );
				}
				// An override flag of "Y" makes the function name replace the request name, so the
				// request-name field then carries the function's name.
				if( ( sOverrideInd == new PBString( "Y" ) ) )
				{
					sRequestName = sFunctionName;
				}
			}
			ls_into = new IPBValue[] { sStatusName };
			ls_sql = new DBStatement( new DBStatement( new string[] { "select status_name     from sr_status_types    where status_code = ", " " }, new IPBValue[] { sStatusCode } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
			PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { sStatusCode }, ls_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			sStatusName = ( PBString )ls_into[0];
			if( PBSystemFunctions.IsNull( ( PBAny )( sStatusName ) ) )
			{
				sStatusName = new PBString( "" );
			}
			ls_into = new IPBValue[] { sPriorityName };
			ls_sql = new DBStatement( new DBStatement( new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " }, new IPBValue[] { sPriorityCode } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
			PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { sPriorityCode }, ls_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			sPriorityName = ( PBString )ls_into[0];
			if( PBSystemFunctions.IsNull( ( PBAny )( sPriorityName ) ) )
			{
				sPriorityName = new PBString( "" );
			}
			// Resolves the received_by value to the officer name shown in the Entered By field.
			sOfficerName = c__f_rs_get_officer_name.f_rs_get_officer_name( sReceivedBy );
			// A null or zero location id falls back to the request address id, so both address
			// blocks then describe the same address. The non-short-circuit | evaluates both sides.
			if( ( PBSystemFunctions.IsNull( ( PBAny )( lLocation_id ) ) | lLocation_id == ( PBLong )new PBInt( 0 ) ) )
			{
				lLocation_id = lAddr_id;
			}
			// The structure is filled in place by reference from its s_address_id. The one-line
			// formatted address is then fetched separately and escaped.
			str_location.s_address_id = lLocation_id;
			c__f_rs_get_addr_info.f_rs_get_addr_info<c__st_rs_other_addr>( ref str_location );
			sLocationAddr = c__f_rs_get_address.f_rs_get_address( lLocation_id );
			sLocationAddr = c__f_global_replace.f_global_replace( sLocationAddr , new PBString( "&" ) , new PBString( "&amp;" ) );
			sLocationAddr = c__f_global_replace.f_global_replace( sLocationAddr , new PBString( "<" ) , new PBString( "&lt;" ) );
			sLocationAddr = c__f_global_replace.f_global_replace( sLocationAddr , new PBString( ">" ) , new PBString( "&gt;" ) );
			sLocationAddr = c__f_global_replace.f_global_replace( sLocationAddr , new PBString( "'" ) , new PBString( "&apos;" ) );
			sLocationAddr = c__f_global_replace.f_global_replace( sLocationAddr , new PBString( "\"" ) , new PBString( "&quot;" ) );
			// Maps the first postcode character to a state code: 1 or 2 gives NSW, 3 or 8 VIC, 4
			// or 9 QLD, 5 SA, 6 WA and 7 TAS. A leading 0 sets nothing in this chain.
			if( ( str_location.s_postcode != new PBString( "" ) ) )
			{
				sPostcode = new PBString( "" );
				sPostcode = PBSystemFunctions.Mid( str_location.s_postcode , ( PBLong )new PBInt( 1 ) , ( PBLong )new PBInt( 1 ) );
				if( ( sPostcode == new PBString( "1" ) || sPostcode == new PBString( "2" ) ) )
				{
					sLocationState = new PBString( "NSW" );
				}
				else
					if( ( sPostcode == new PBString( "3" ) || sPostcode == new PBString( "8" ) ) )
					{
						sLocationState = new PBString( "VIC" );
					}
					else
						if( ( sPostcode == new PBString( "4" ) || sPostcode == new PBString( "9" ) ) )
						{
							sLocationState = new PBString( "QLD" );
						}
						else
							if( ( sPostcode == new PBString( "5" ) ) )
							{
								sLocationState = new PBString( "SA" );
							}
							else
								if( ( sPostcode == new PBString( "6" ) ) )
								{
									sLocationState = new PBString( "WA" );
								}
								else
									if( ( sPostcode == new PBString( "7" ) ) )
									{
										sLocationState = new PBString( "TAS" );
									}
				// This second chain reads the whole postcode as a number and can overwrite the
				// first. A leading 0 with 200–299 gives ACT, and with 800–999 gives NT. A leading
				// 2 with 2600–2619 or 2900–2919 gives ACT. For example, "2612" is first set to
				// NSW, then 2612 falls in 2600–2619, so it becomes ACT. "0820" gives 820, so NT. A
				// leading 0 outside both ranges leaves the state unchanged.
				if( ( sPostcode == new PBString( "0" ) & PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) >= ( PBLong )new PBInt( 200 ) & PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) <= ( PBLong )new PBInt( 299 ) ) )
				{
					sLocationState = new PBString( "ACT" );
				}
				else
					if( ( sPostcode == new PBString( "0" ) & PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) >= ( PBLong )new PBInt( 800 ) & PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) <= ( PBLong )new PBInt( 999 ) ) )
					{
						sLocationState = new PBString( "NT" );
					}
					else
						if( ( sPostcode == new PBString( "2" ) & ( PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) >= ( PBLong )new PBInt( 2600 ) & PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) <= ( PBLong )new PBInt( 2619 ) | PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) >= ( PBLong )new PBInt( 2900 ) & PBSystemFunctions.Long( ( PBAny )str_location.s_postcode ) <= ( PBLong )new PBInt( 2919 ) ) ) )
						{
							sLocationState = new PBString( "ACT" );
						}
			}
			// The requester address goes through the same steps as the location: the structure is
			// filled by reference, then the one-line address is fetched and escaped.
			str_addr.s_address_id = lAddr_id;
			c__f_rs_get_addr_info.f_rs_get_addr_info<c__st_rs_other_addr>( ref str_addr );
			sRequestAddr = c__f_rs_get_address.f_rs_get_address( lAddr_id );
			sRequestAddr = c__f_global_replace.f_global_replace( sRequestAddr , new PBString( "&" ) , new PBString( "&amp;" ) );
			sRequestAddr = c__f_global_replace.f_global_replace( sRequestAddr , new PBString( "<" ) , new PBString( "&lt;" ) );
			sRequestAddr = c__f_global_replace.f_global_replace( sRequestAddr , new PBString( ">" ) , new PBString( "&gt;" ) );
			sRequestAddr = c__f_global_replace.f_global_replace( sRequestAddr , new PBString( "'" ) , new PBString( "&apos;" ) );
			sRequestAddr = c__f_global_replace.f_global_replace( sRequestAddr , new PBString( "\"" ) , new PBString( "&quot;" ) );
			// Null requester address parts become empty so the XML tests below choose the empty
			// element.
			if( PBSystemFunctions.IsNull( ( PBAny )( str_addr.s_house_no_suffix ) ) )
			{
				str_addr.s_house_no_suffix = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( str_addr.s_street_code ) ) )
			{
				str_addr.s_street_code = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( str_addr.s_type_code ) ) )
			{
				str_addr.s_type_code = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( str_addr.s_locality_code ) ) )
			{
				str_addr.s_locality_code = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( str_addr.s_property_no ) ) )
			{
				str_addr.s_property_no = new PBString( "" );
			}
			// Same first-character mapping as for the location postcode, written to sRequestState.
			if( ( str_addr.s_postcode != new PBString( "" ) ) )
			{
				sPostcode = new PBString( "" );
				sPostcode = PBSystemFunctions.Mid( str_addr.s_postcode , ( PBLong )new PBInt( 1 ) , ( PBLong )new PBInt( 1 ) );
				if( ( sPostcode == new PBString( "1" ) || sPostcode == new PBString( "2" ) ) )
				{
					sRequestState = new PBString( "NSW" );
				}
				else
					if( ( sPostcode == new PBString( "3" ) || sPostcode == new PBString( "8" ) ) )
					{
						sRequestState = new PBString( "VIC" );
					}
					else
						if( ( sPostcode == new PBString( "4" ) || sPostcode == new PBString( "9" ) ) )
						{
							sRequestState = new PBString( "QLD" );
						}
						else
							if( ( sPostcode == new PBString( "5" ) ) )
							{
								sRequestState = new PBString( "SA" );
							}
							else
								if( ( sPostcode == new PBString( "6" ) ) )
								{
									sRequestState = new PBString( "WA" );
								}
								else
									if( ( sPostcode == new PBString( "7" ) ) )
									{
										sRequestState = new PBString( "TAS" );
									}
				// Same numeric refinement as for the location postcode, applied to the requester's
				// postcode.
				if( ( sPostcode == new PBString( "0" ) & PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) >= ( PBLong )new PBInt( 200 ) & PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) <= ( PBLong )new PBInt( 299 ) ) )
				{
					sRequestState = new PBString( "ACT" );
				}
				else
					if( ( sPostcode == new PBString( "0" ) & PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) >= ( PBLong )new PBInt( 800 ) & PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) <= ( PBLong )new PBInt( 999 ) ) )
					{
						sRequestState = new PBString( "NT" );
					}
					else
						if( ( sPostcode == new PBString( "2" ) & ( PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) >= ( PBLong )new PBInt( 2600 ) & PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) <= ( PBLong )new PBInt( 2619 ) | PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) >= ( PBLong )new PBInt( 2900 ) & PBSystemFunctions.Long( ( PBAny )str_addr.s_postcode ) <= ( PBLong )new PBInt( 2919 ) ) ) )
						{
							sRequestState = new PBString( "ACT" );
						}
			}
			ls_into = new IPBValue[] { sSurname, sGivenNames, sTitle, sTelephone, sMobile, sWorkPhone, sEmail, sNameType, sCompanyName };
			// Contact details come from the name record joined to this request's name link. Both
			// the name id and the request id must match, so a name not linked to the request
			// yields no row.
			ls_sql = new DBStatement( new DBStatement( new string[] { "select n.surname,n.given_names,n.pref_title,n.telephone,n.mobile_no,n.work_phone,n.email_address,rn.name_type,n.company_name     from sr_new_name n,sr_req_names rn    WHERE n.name_id = ", " and    n.name_id = rn.name_id and    rn.request_id = ", " " }, new IPBValue[] { lName_id, lReq_id } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
			PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { lName_id, lReq_id }, ls_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
			sSurname = ( PBString )ls_into[0];
			sGivenNames = ( PBString )ls_into[1];
			sTitle = ( PBString )ls_into[2];
			sTelephone = ( PBString )ls_into[3];
			sMobile = ( PBString )ls_into[4];
			sWorkPhone = ( PBString )ls_into[5];
			sEmail = ( PBString )ls_into[6];
			sNameType = ( PBString )ls_into[7];
			sCompanyName = ( PBString )ls_into[8];
			// Null contact fields become empty so each XML field below falls into the
			// empty-element branch.
			if( PBSystemFunctions.IsNull( ( PBAny )( sSurname ) ) )
			{
				sSurname = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( sGivenNames ) ) )
			{
				sGivenNames = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( sTitle ) ) )
			{
				sTitle = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( sTelephone ) ) )
			{
				sTelephone = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( sMobile ) ) )
			{
				sMobile = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( sWorkPhone ) ) )
			{
				sWorkPhone = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( sEmail ) ) )
			{
				sEmail = new PBString( "" );
			}
			if( PBSystemFunctions.IsNull( ( PBAny )( sCompanyName ) ) )
			{
				sCompanyName = new PBString( "" );
			}
			// With no surname but a company name, the company name is used as the surname. This
			// happens before the escaping below, so the company name is escaped too.
			if( ( sSurname == new PBString( "" ) & sCompanyName != new PBString( "" ) ) )
			{
				sSurname = sCompanyName;
			}
			// The cursor reads the coordinates for the request. Only the first fetched row is
			// used, and the cursor is closed straight after. With several points, which one comes
			// first depends on the database, since the select gives no order.
			ls_cursor = new DBCursor( "__DBVARPrefix_c3" , new string[] { "select x_coord_txt,y_coord_txt from sr_req_points where request_id = ", " " } , new IPBValue[] { lReq_id } , c__traveller.GetCurrentApplication().sqlca );
			PBSQL.Open( CurrentRuntime(), ls_cursor );
			ls_into = new IPBValue[] { sXCoord, sYCoord };
			PBSQL.Fetch( CurrentRuntime(), ls_cursor, new DBStatement( new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) }, DBFetchDirection.Next ), new PBDataType[] { PBDataType.String, PBDataType.String }, ls_into );
			sXCoord = ( PBString )ls_into[0];
			sYCoord = ( PBString )ls_into[1];
			PBSQL.Close( CurrentRuntime(), ls_cursor );
			// The names are escaped here rather than right after their select, so the company-name
			// substitution above is covered.
			sSurname = c__f_global_replace.f_global_replace( sSurname , new PBString( "&" ) , new PBString( "&amp;" ) );
			sSurname = c__f_global_replace.f_global_replace( sSurname , new PBString( "<" ) , new PBString( "&lt;" ) );
			sSurname = c__f_global_replace.f_global_replace( sSurname , new PBString( ">" ) , new PBString( "&gt;" ) );
			sSurname = c__f_global_replace.f_global_replace( sSurname , new PBString( "'" ) , new PBString( "&apos;" ) );
			sSurname = c__f_global_replace.f_global_replace( sSurname , new PBString( "\"" ) , new PBString( "&quot;" ) );
			sGivenNames = c__f_global_replace.f_global_replace( sGivenNames , new PBString( "&" ) , new PBString( "&amp;" ) );
			sGivenNames = c__f_global_replace.f_global_replace( sGivenNames , new PBString( "<" ) , new PBString( "&lt;" ) );
			sGivenNames = c__f_global_replace.f_global_replace( sGivenNames , new PBString( ">" ) , new PBString( "&gt;" ) );
			sGivenNames = c__f_global_replace.f_global_replace( sGivenNames , new PBString( "'" ) , new PBString( "&apos;" ) );
			sGivenNames = c__f_global_replace.f_global_replace( sGivenNames , new PBString( "\"" ) , new PBString( "&quot;" ) );
			// The XML is a root element with the clientKey and one entity of Field elements
			// appended in a fixed order. An empty value still emits its element with no content,
			// so every field name appears in each request.
			request_xml += new PBString( "<root><clientKey>" ) + sAssetConfig + new PBString( "</clientKey>" );
			request_xml += new PBString( "<entity><Field name=\"Merit Request Number\">" ) + PBSystemFunctions.String( ( PBAny )lReq_id ) + new PBString( "</Field>" );
			// The creation stamp comes from request_time, formatted with a literal T between the
			// date and time parts.
			request_xml += new PBString( "<Field name=\"Merit Created\">" ) + PBSystemFunctions.String( ( PBAny )dtRequestTime , new PBString( "yyyy-mm-dd\"T\"hh:mm:ss" ) ) + new PBString( "</Field>" );
			// The raw status code is sent here, not the status name looked up above.
			request_xml += new PBString( "<Field name=\"Request Status\">" ) + sStatusCode + new PBString( "</Field>" );
			request_xml += new PBString( "<Field name=\"Merit Service\">" ) + sServiceName + new PBString( "</Field>" );
			request_xml += new PBString( "<Field name=\"Merit Request\">" ) + sRequestName + new PBString( "</Field>" );
			// The function field is an empty element when there is no function name, which
			// includes the case of no function code.
			if( ( sFunctionName == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Merit Function\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Merit Function\">" ) + sFunctionName + new PBString( "</Field>" );
			}
			if( ( sDetailText == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Comments\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Comments\">" ) + sDetailText + new PBString( "</Field>" );
			}
			request_xml += new PBString( "<Field name=\"Entered By\">" ) + sOfficerName + new PBString( "</Field>" );
			// The notes field is fixed text followed by the request id.
			request_xml += new PBString( "<Field name=\"Merit Request Notes\">" ) + new PBString( "Generated by Merit Request: " ) + PBSystemFunctions.String( ( PBAny )lReq_id ) + new PBString( "</Field>" );
			if( ( sLocationAddr == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Location Address\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Location Address\">" ) + sLocationAddr + new PBString( "</Field>" );
			}
			// The location parts from str_location follow, each as its own field. An empty value
			// gives the empty element.
			if( ( str_location.s_property_no == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Location Prop Number\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Location Prop Number\">" ) + str_location.s_property_no + new PBString( "</Field>" );
			}
			if( ( str_location.s_house_no_suffix == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Location Street Number\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Location Street Number\">" ) + str_location.s_house_no_suffix + new PBString( "</Field>" );
			}
			if( ( str_location.s_street_code == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Location Street Name\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Location Street Name\">" ) + str_location.s_street_code + new PBString( "</Field>" );
			}
			if( ( str_location.s_type_code == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Location Street Type\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Location Street Type\">" ) + str_location.s_type_code + new PBString( "</Field>" );
			}
			if( ( str_location.s_locality_code == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Location Suburb\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Location Suburb\">" ) + str_location.s_locality_code + new PBString( "</Field>" );
			}
			if( ( str_location.s_postcode == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Location Postcode\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Location Postcode\">" ) + str_location.s_postcode + new PBString( "</Field>" );
			}
			if( ( sSurname == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Surname\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Surname\">" ) + sSurname + new PBString( "</Field>" );
			}
			if( ( sGivenNames == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Given Name\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Given Name\">" ) + sGivenNames + new PBString( "</Field>" );
			}
			if( ( sTelephone == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Telephone\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Telephone\">" ) + sTelephone + new PBString( "</Field>" );
			}
			if( ( sMobile == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Mobile\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Mobile\">" ) + sMobile + new PBString( "</Field>" );
			}
			if( ( sWorkPhone == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Workphone\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Workphone\">" ) + sWorkPhone + new PBString( "</Field>" );
			}
			if( ( sEmail == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Email\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Email\">" ) + sEmail + new PBString( "</Field>" );
			}
			if( ( sRequestAddr == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Address\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Address\">" ) + sRequestAddr + new PBString( "</Field>" );
			}
			// The requester address parts from str_addr follow, in the same order as the location
			// parts.
			if( ( str_addr.s_property_no == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Prop Number\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Prop Number\">" ) + str_addr.s_property_no + new PBString( "</Field>" );
			}
			if( ( str_addr.s_house_no_suffix == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Street Number\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Street Number\">" ) + str_addr.s_house_no_suffix + new PBString( "</Field>" );
			}
			if( ( str_addr.s_street_code == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Street Name\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Street Name\">" ) + str_addr.s_street_code + new PBString( "</Field>" );
			}
			if( ( str_addr.s_type_code == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Street Type\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Street Type\">" ) + str_addr.s_type_code + new PBString( "</Field>" );
			}
			if( ( str_addr.s_locality_code == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Suburb\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Suburb\">" ) + str_addr.s_locality_code + new PBString( "</Field>" );
			}
			if( ( str_addr.s_postcode == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Request Postcode\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Request Postcode\">" ) + str_addr.s_postcode + new PBString( "</Field>" );
			}
			// Coordinates are checked for null as well as empty, since the cursor values aren't
			// normalised above.
			if( ( PBSystemFunctions.IsNull( ( PBAny )( sXCoord ) ) | sXCoord == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Longitude\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Longitude\">" ) + sXCoord + new PBString( "</Field>" );
			}
			if( ( PBSystemFunctions.IsNull( ( PBAny )( sYCoord ) ) | sYCoord == new PBString( "" ) ) )
			{
				request_xml += new PBString( "<Field name=\"Latitude\"></Field>" );
			}
			else
			{
				request_xml += new PBString( "<Field name=\"Latitude\">" ) + sYCoord + new PBString( "</Field>" );
			}
			request_xml += new PBString( "</entity></root>" );
			// An empty WebServer setting ends the function after the XML is built, with no call
			// and no database write.
			sWebServer = c__f_rs_get_ini_value.f_rs_get_ini_value( new PBString( "Asset" ) , new PBString( "WebServer" ) , new PBString( "" ) );
			if( ( sWebServer == new PBString( "" ) ) )
			{
				return;
			}
			// The XML is sent by POST to the configured URL, with type "ASSET" and empty arguments
			// and service name.
			webservice.a_mode = new PBString( "POST" );
			webservice.a_url = sWebServer;
			webservice.a_arguments = new PBString( "" );
			webservice.a_xml = request_xml;
			webservice.a_type = new PBString( "ASSET" );
			webservice.a_web_service = new PBString( "" );
			s_response = c__f_rs_web_service_call.f_rs_web_service_call( webservice );
			// An explicit failure flag in the response ends the function silently, with no message
			// and no update.
			if( ( PBSystemFunctions.Pos( s_response , new PBString( "<Success>false</Success>" ) , ( PBLong )new PBInt( 1 ) ) > ( PBLong )new PBInt( 0 ) ) )
			{
				return;
			}
			// Any errorResult text shows the whole response in a message box. The batch tables
			// aren't updated in that case.
			if( ( PBSystemFunctions.Pos( s_response , new PBString( "errorResult" ) , ( PBLong )new PBInt( 1 ) ) > ( PBLong )new PBInt( 0 ) ) )
			{
				Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox( new PBString( "WorkOrder Creation Error" ) , new PBString( "A problem was encountered calling the Reflect web service:\r\n\r\n" ) + s_response , new PBIconValue( PBIcon.Exclamation ) );
			}
			else
			{
				// Extracts the request number between the opening tag and the next closing tag.
				// The tag text is 29 characters long and Pos is 1-based, so the content starts at
				// lPos + 29. For example, lPos 10 with the closing tag at 45 gives lStart 39 and
				// lLen 6. If the tag is absent, sAssetSrn keeps its earlier value.
				lPos = PBSystemFunctions.Pos( s_response , new PBString( "<Field name=\"Request Number\">" ) , ( PBLong )new PBInt( 1 ) );
				if( ( lPos > ( PBLong )new PBInt( 0 ) ) )
				{
					// The search starts after lPos, so it finds the first closing tag following
					// the Request Number tag.
					lIdx = PBSystemFunctions.Pos( s_response , new PBString( "</Field>" ) , lPos + ( PBLong )new PBInt( 1 ) );
					lStart = lPos + ( PBLong )new PBInt( 29 );
					lLen = lIdx - lStart;
					sAssetSrn = PBSystemFunctions.Mid( s_response , lStart , lLen );
				}
				// These fixed values are written to the batch rows: status id 1, work order id 0
				// and status text "Open".
				lStatus_id = ( PBLong )new PBInt( 1 );
				lWko_id = ( PBLong )new PBInt( 0 );
				sStatusName = new PBString( "Open" );
				// The batch updates run only when the response yielded a non-empty request number.
				if( ( sAssetSrn != new PBString( "" ) ) )
				{
					// The row is keyed by request and action id in string form, and finalised_ind
					// is reset to 'N'.
					ls_sql = new DBStatement( new string[] { "update sr_wor_batch    SET wko_id = ", ",status_id = ", ",finalised_ind = 'N'    WHERE request_id = ", " and    action_id = ", " " }, new IPBValue[] { lWko_id, lStatus_id, sReq_id, sAct_id } );
					PBSQL.Update( CurrentRuntime(), ls_sql, new IPBValue[] { lWko_id, lStatus_id, sReq_id, sAct_id }, c__traveller.GetCurrentApplication().sqlca );
					// Each update is committed or rolled back on its own, so the first stays
					// committed even if the second fails.
					if( ( c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong )new PBInt( 0 ) ) )
					{
						PBSQL.Commit( CurrentRuntime(), c__traveller.GetCurrentApplication().sqlca );
					}
					else
					{
						PBSQL.Rollback( CurrentRuntime(), c__traveller.GetCurrentApplication().sqlca );
					}
					ls_into = new IPBValue[] { lRel_no };
					// rel_no links the batch row to its t1 row. It is read after the first update,
					// whether that update was committed or rolled back.
					ls_sql = new DBStatement( new DBStatement( new string[] { "select rel_no     from sr_wor_batch    WHERE request_id = ", " and    action_id = ", " " }, new IPBValue[] { sReq_id, sAct_id } ), new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
					PBSQL.Select( CurrentRuntime(), ls_sql, new IPBValue[] { sReq_id, sAct_id }, ls_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca );
					lRel_no = ( PBLong )ls_into[0];
					// Stores the returned request number, sWkoUserTid and the status text on the
					// t1 row for that rel_no.
					ls_sql = new DBStatement( new string[] { "update sr_wor_t1_batch    set wko_tid = ", ",wko_user_tid = ", ",wko_status_txt = ", "    where rel_no = ", " " }, new IPBValue[] { sAssetSrn, sWkoUserTid, sStatusName, lRel_no } );
					PBSQL.Update( CurrentRuntime(), ls_sql, new IPBValue[] { sAssetSrn, sWkoUserTid, sStatusName, lRel_no }, c__traveller.GetCurrentApplication().sqlca );
					if( ( c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong )new PBInt( 0 ) ) )
					{
						PBSQL.Commit( CurrentRuntime(), c__traveller.GetCurrentApplication().sqlca );
					}
					else
					{
						PBSQL.Rollback( CurrentRuntime(), c__traveller.GetCurrentApplication().sqlca );
					}
				}
			}
		}
	}
}
