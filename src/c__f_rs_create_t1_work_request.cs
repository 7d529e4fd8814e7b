/*
 * Sends one service request action to an external work-request web service and records the
 * outcome. It reads the batch row, the request row, the customer's name row and the request's
 * comment rows. It XML-escapes the text and builds a SOAP envelope from it, then posts the
 * envelope through f_rs_web_service_call. It pulls a work request number out of the response. When
 * a number is found, it writes that number and the "UNACTIONED" confirm status back to
 * sr_wor_t1_batch and sr_wor_batch in two separately committed updates. Otherwise it writes a
 * timer entry and returns -1.
 */
using System;
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("f_rs_create_t1_work_request", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_create_t1_work_request : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// Returns 0 only after the web call yields a work request number and both status updates
	/// commit. Every other path returns -1: no WebServer setting, a failed update, or a response
	/// without a number. Most reads go through the application's sqlca. The responsible-officer
	/// lookup inside the comment loop uses its own transaction object instead.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_create_t1_work_request", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBInt f_rs_create_t1_work_request(Sybase.PowerBuilder.PBLong a_request_id, Sybase.PowerBuilder.PBLong a_action_id, Sybase.PowerBuilder.PBLong a_rel_no, Sybase.PowerBuilder.PBLong a_property_no)
	{
		Sybase.PowerBuilder.PBLong requestId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong actionId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong relNo = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong nameId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong statusId = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong poleRate = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong poleSeconds = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong nameCtr = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString customerName = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString addressText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString locationText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString requestDesc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString givenNames = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString mobileNo = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString workPhone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString emailAddress = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString soapXml = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString userId = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString password = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString webConfig = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString commentsText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString webServer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString response = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString buffer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString requestIdText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString responsibleName = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString responsibleCode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString commentHeader = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString confirmDescription = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString requestTimeText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString workRequestTag = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString bookedTimeText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString serviceCode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString requestCode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString functionCode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString workType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString serviceType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString requestType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString functionType = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString nameCtrText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString propertyNoText = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime keyTime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime endTime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime startTime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime requestTime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime bookedTime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBTime nextTime = Sybase.PowerBuilder.PBTime.DefaultValue;
		// The request descriptor is filled in just before the web call. It comes from the current
		// session so that it lives under the same runtime as the other PowerBuilder objects.
		c__st_rs_web_service webService = (c__st_rs_web_service)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));
		Sybase.PowerBuilder.PBTransaction lookupTransaction = null;
		Sybase.PowerBuilder.DB.DBCursor commentsCursor = null;
		// A second transaction object runs the responsible lookup inside the comment cursor loop.
		// Because of it, that lookup's result code never overwrites sqlca.SQLCode, and the loop's
		// end test relies on that value.
		lookupTransaction = (Sybase.PowerBuilder.PBTransaction)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
		// The five connection settings are copied from sqlca one by one, so the lookup transaction
		// reaches the same database with the same login. These copies must be set before the start
		// call below.
		lookupTransaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		lookupTransaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		lookupTransaction.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		lookupTransaction.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		lookupTransaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// Starts the lookup transaction with the copied settings. This must happen before the
		// cursor loop issues its first select on lookupTransaction.
		Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lookupTransaction, c__traveller.GetCurrentApplication().FreeDBLibraries);
		// The arguments are copied into locals because the embedded SQL statements bind these
		// locals as their host variables.
		requestId = a_request_id;
		actionId = a_action_id;
		relNo = a_rel_no;

		// A null or zero property number becomes empty text, so its user field is sent empty
		// rather than as "0". For example, 0 gives "", while 1234 gives "1234".
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)a_property_no) | a_property_no == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			propertyNoText = new Sybase.PowerBuilder.PBString("");
		}
		else
		{
			propertyNoText = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)a_property_no);
		}

		// The output array starts with the current variables, and the select writes each column
		// back into its slot by position. The casts below copy those slots back into the named
		// locals, in the same order as the column list.
		Sybase.PowerBuilder.IPBValue[] batchValues = new Sybase.PowerBuilder.IPBValue[] { addressText, locationText, requestDesc };
		Sybase.PowerBuilder.DB.DBStatement batchStatement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select address_text,location_text,request_desc     from sr_wor_batch    where rel_no = ", "    and request_id = ", "    and action_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { relNo, requestId, actionId });
		batchStatement = new Sybase.PowerBuilder.DB.DBStatement(batchStatement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
		// Looks up the batch row for this rel_no, request and action on sqlca. Column order must
		// match both the output array and the data-type array.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, batchStatement, new Sybase.PowerBuilder.IPBValue[] { relNo, requestId, actionId }, batchValues, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		addressText = (Sybase.PowerBuilder.PBString)batchValues[0];
		locationText = (Sybase.PowerBuilder.PBString)batchValues[1];
		requestDesc = (Sybase.PowerBuilder.PBString)batchValues[2];
		// Nulls are turned into empty text. A null in a PowerBuilder comparison or concatenation
		// makes the whole expression null, which would break the emptiness tests and the envelope
		// building later on.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)addressText))
		{
			addressText = new Sybase.PowerBuilder.PBString("");
		}
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)locationText))
		{
			locationText = new Sybase.PowerBuilder.PBString("");
		}
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)requestDesc))
		{
			requestDesc = new Sybase.PowerBuilder.PBString("");
		}
		// Escaping runs only for non-empty text. The ampersand is always replaced first. If it
		// came later, the "&" inside "&lt;" would be escaped again, and "<" would turn into
		// "&amp;lt;".
		if ((bool)(addressText != new Sybase.PowerBuilder.PBString("")))
		{
			addressText = c__f_global_replace.f_global_replace(addressText, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			addressText = c__f_global_replace.f_global_replace(addressText, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			addressText = c__f_global_replace.f_global_replace(addressText, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			addressText = c__f_global_replace.f_global_replace(addressText, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			addressText = c__f_global_replace.f_global_replace(addressText, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
			// The 40-character cut is applied after escaping, so it counts entity text. For
			// example, "A & B" counts as 9 characters once the ampersand becomes &amp;.
			addressText = Sybase.PowerBuilder.PBSystemFunctions.Mid(addressText, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(40));
		}
		// The location is escaped and cut to 40 characters the same way as the address.
		if ((bool)(locationText != new Sybase.PowerBuilder.PBString("")))
		{
			locationText = c__f_global_replace.f_global_replace(locationText, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			locationText = c__f_global_replace.f_global_replace(locationText, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			locationText = c__f_global_replace.f_global_replace(locationText, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			locationText = c__f_global_replace.f_global_replace(locationText, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			locationText = c__f_global_replace.f_global_replace(locationText, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
			locationText = Sybase.PowerBuilder.PBSystemFunctions.Mid(locationText, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(40));
		}
		// The request description is escaped but not shortened. It is sent whole in the Details
		// attribute.
		if ((bool)(requestDesc != new Sybase.PowerBuilder.PBString("")))
		{
			requestDesc = c__f_global_replace.f_global_replace(requestDesc, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			requestDesc = c__f_global_replace.f_global_replace(requestDesc, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			requestDesc = c__f_global_replace.f_global_replace(requestDesc, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			requestDesc = c__f_global_replace.f_global_replace(requestDesc, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			requestDesc = c__f_global_replace.f_global_replace(requestDesc, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
		}

		// Reads the customer's name id, the three classification codes and two timestamps from the
		// request row. These drive the type lookups and the customer section below.
		Sybase.PowerBuilder.IPBValue[] requestValues = new Sybase.PowerBuilder.IPBValue[] { nameId, serviceCode, requestCode, functionCode, requestTime, bookedTime };
		Sybase.PowerBuilder.DB.DBStatement requestStatement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select name_id,service_code,request_code,function_code,request_time,booked_time     from sr_requests    where request_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { requestId });
		requestStatement = new Sybase.PowerBuilder.DB.DBStatement(requestStatement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, requestStatement, new Sybase.PowerBuilder.IPBValue[] { requestId }, requestValues, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
		nameId = (Sybase.PowerBuilder.PBLong)requestValues[0];
		serviceCode = (Sybase.PowerBuilder.PBString)requestValues[1];
		requestCode = (Sybase.PowerBuilder.PBString)requestValues[2];
		functionCode = (Sybase.PowerBuilder.PBString)requestValues[3];
		requestTime = (Sybase.PowerBuilder.PBDateTime)requestValues[4];
		bookedTime = (Sybase.PowerBuilder.PBDateTime)requestValues[5];
		// The request id and both timestamps are turned into text for the envelope. The timestamp
		// format is a two-digit day, a three-letter month, a four-digit year, then hours and
		// minutes.
		requestIdText = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)requestId);
		requestTimeText = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)requestTime, new Sybase.PowerBuilder.PBString("dd-mmm-yyyy hh:mm"));
		bookedTimeText = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)bookedTime, new Sybase.PowerBuilder.PBString("dd-mmm-yyyy hh:mm"));
		workType = new Sybase.PowerBuilder.PBString("");
		// The type lookups take the service code, then the service and request codes. The function
		// lookup further down also takes the function code.
		serviceType = c__f_rs_get_service_type.f_rs_get_service_type(serviceCode);
		requestType = c__f_rs_get_request_type.f_rs_get_request_type(serviceCode, requestCode);
		// The function type is looked up only when a function code exists. A null or blank code
		// leaves the function type empty, and then the work type gets no third segment.
		if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)functionCode) | functionCode == new Sybase.PowerBuilder.PBString("")))
		{
			functionType = c__f_rs_get_function_type.f_rs_get_function_type(serviceCode, requestCode, functionCode);
		}
		else
		{
			functionType = new Sybase.PowerBuilder.PBString("");
		}
		// The work type joins the descriptions with slashes. For example, service "Roads" and
		// request "Pothole" give "Roads/Pothole", and a function "Fill" makes it
		// "Roads/Pothole/Fill".
		workType = serviceType + new Sybase.PowerBuilder.PBString("/") + requestType;
		if ((bool)(functionType != new Sybase.PowerBuilder.PBString("")))
		{
			workType += new Sybase.PowerBuilder.PBString("/") + functionType;
		}
		// The combined work type is escaped after it is joined. Its parts are then escaped
		// separately, because each part also goes into its own user field in the envelope.
		workType = c__f_global_replace.f_global_replace(workType, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
		workType = c__f_global_replace.f_global_replace(workType, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
		workType = c__f_global_replace.f_global_replace(workType, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
		workType = c__f_global_replace.f_global_replace(workType, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
		workType = c__f_global_replace.f_global_replace(workType, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
		serviceType = c__f_global_replace.f_global_replace(serviceType, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
		serviceType = c__f_global_replace.f_global_replace(serviceType, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
		serviceType = c__f_global_replace.f_global_replace(serviceType, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
		serviceType = c__f_global_replace.f_global_replace(serviceType, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
		serviceType = c__f_global_replace.f_global_replace(serviceType, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
		requestType = c__f_global_replace.f_global_replace(requestType, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
		requestType = c__f_global_replace.f_global_replace(requestType, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
		requestType = c__f_global_replace.f_global_replace(requestType, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
		requestType = c__f_global_replace.f_global_replace(requestType, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
		requestType = c__f_global_replace.f_global_replace(requestType, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
		functionType = c__f_global_replace.f_global_replace(functionType, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
		functionType = c__f_global_replace.f_global_replace(functionType, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
		functionType = c__f_global_replace.f_global_replace(functionType, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
		functionType = c__f_global_replace.f_global_replace(functionType, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
		functionType = c__f_global_replace.f_global_replace(functionType, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));

		// Customer details are read only for a positive name id. Otherwise the customer, phone,
		// email and counter variables keep their declared defaults when the envelope is built.
		if ((bool)(nameId > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			// This select reads the six contact columns plus name_ctr for the request's name id.
			// The results return by position through nameValues.
			Sybase.PowerBuilder.IPBValue[] nameValues = new Sybase.PowerBuilder.IPBValue[] { surname, givenNames, telephone, mobileNo, workPhone, emailAddress, nameCtr };
			Sybase.PowerBuilder.DB.DBStatement nameStatement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select surname,given_names,telephone,mobile_no,work_phone,email_address,name_ctr     from sr_new_name    where name_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { nameId });
			nameStatement = new Sybase.PowerBuilder.DB.DBStatement(nameStatement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, nameStatement, new Sybase.PowerBuilder.IPBValue[] { nameId }, nameValues, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			surname = (Sybase.PowerBuilder.PBString)nameValues[0];
			givenNames = (Sybase.PowerBuilder.PBString)nameValues[1];
			telephone = (Sybase.PowerBuilder.PBString)nameValues[2];
			mobileNo = (Sybase.PowerBuilder.PBString)nameValues[3];
			workPhone = (Sybase.PowerBuilder.PBString)nameValues[4];
			emailAddress = (Sybase.PowerBuilder.PBString)nameValues[5];
			nameCtr = (Sybase.PowerBuilder.PBLong)nameValues[6];
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)surname))
			{
				surname = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)givenNames))
			{
				givenNames = new Sybase.PowerBuilder.PBString("");
			}
			// Trim covers a missing part of the name. An empty given-names value would otherwise
			// leave a leading space before the surname. The full name is built here, before the
			// comment loop reuses surname and givenNames for officer names.
			customerName = Sybase.PowerBuilder.PBSystemFunctions.Trim(givenNames + new Sybase.PowerBuilder.PBString(" ") + surname);
			customerName = c__f_global_replace.f_global_replace(customerName, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			customerName = c__f_global_replace.f_global_replace(customerName, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			customerName = c__f_global_replace.f_global_replace(customerName, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			customerName = c__f_global_replace.f_global_replace(customerName, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			customerName = c__f_global_replace.f_global_replace(customerName, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
			// Each contact field is blanked when null and then escaped. Each one fills its own
			// ValueInternal attribute, where a raw quote or ampersand would break the XML.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)telephone))
			{
				telephone = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mobileNo))
			{
				mobileNo = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)workPhone))
			{
				workPhone = new Sybase.PowerBuilder.PBString("");
			}
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)emailAddress))
			{
				emailAddress = new Sybase.PowerBuilder.PBString("");
			}
			telephone = c__f_global_replace.f_global_replace(telephone, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			telephone = c__f_global_replace.f_global_replace(telephone, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			telephone = c__f_global_replace.f_global_replace(telephone, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			telephone = c__f_global_replace.f_global_replace(telephone, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			telephone = c__f_global_replace.f_global_replace(telephone, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
			mobileNo = c__f_global_replace.f_global_replace(mobileNo, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			mobileNo = c__f_global_replace.f_global_replace(mobileNo, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			mobileNo = c__f_global_replace.f_global_replace(mobileNo, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			mobileNo = c__f_global_replace.f_global_replace(mobileNo, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			mobileNo = c__f_global_replace.f_global_replace(mobileNo, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
			workPhone = c__f_global_replace.f_global_replace(workPhone, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			workPhone = c__f_global_replace.f_global_replace(workPhone, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			workPhone = c__f_global_replace.f_global_replace(workPhone, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			workPhone = c__f_global_replace.f_global_replace(workPhone, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			workPhone = c__f_global_replace.f_global_replace(workPhone, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
			emailAddress = c__f_global_replace.f_global_replace(emailAddress, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
			emailAddress = c__f_global_replace.f_global_replace(emailAddress, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
			emailAddress = c__f_global_replace.f_global_replace(emailAddress, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
			emailAddress = c__f_global_replace.f_global_replace(emailAddress, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
			emailAddress = c__f_global_replace.f_global_replace(emailAddress, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
			// A null counter is treated as zero, and zero is sent as empty text. For example, 3
			// gives "3", while null or 0 gives "".
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)nameCtr))
			{
				nameCtr = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			}
			if ((bool)(nameCtr == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				nameCtrText = new Sybase.PowerBuilder.PBString("");
			}
			else
			{
				nameCtrText = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)nameCtr);
			}
		}

		// The comment text is rebuilt from scratch. Each matching comment row adds one line in the
		// form "[time] officer- text" followed by a carriage return and line feed.
		commentsText = new Sybase.PowerBuilder.PBString("");
		// The cursor matches request-level comments (class 'R', where key_code equals the request
		// id as text). It also matches comments of class 'A' or 'Y' on any action assigned to this
		// request. The query has no ORDER BY, so the database decides the row order.
		commentsCursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "   SELECT key_time,responsible_code,comment_txt    FROM sr_comments    where (key_code = ", " and key_class = \'R\')or (key_code in (Select action_id from sr_assigned_to where request_id = ", ")and key_class in (\'A\',\'Y\'))" }, new Sybase.PowerBuilder.IPBValue[] { requestIdText, requestId }, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, commentsCursor);
		bool fetched;
		// This is a do-while, so a fetch always runs before the test. When the rows run out,
		// sqlca.SQLCode is no longer zero: the body is skipped and the loop ends.
		do
		{
			Sybase.PowerBuilder.IPBValue[] fetchValues = new Sybase.PowerBuilder.IPBValue[] { keyTime, responsibleCode, buffer };
			Sybase.PowerBuilder.DB.DBStatement fetchStatement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
			// Each fetch fills keyTime, responsibleCode and buffer from the next cursor row. The
			// result code lands in sqlca.SQLCode, which both the row check and the loop test read.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, commentsCursor, fetchStatement, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, fetchValues);
			keyTime = (Sybase.PowerBuilder.PBDateTime)fetchValues[0];
			responsibleCode = (Sybase.PowerBuilder.PBString)fetchValues[1];
			buffer = (Sybase.PowerBuilder.PBString)fetchValues[2];
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				// A null comment becomes empty text. Non-null text is escaped in the same
				// ampersand-first order used above.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)buffer))
				{
					buffer = new Sybase.PowerBuilder.PBString("");
				}
				else
				{
					buffer = c__f_global_replace.f_global_replace(buffer, new Sybase.PowerBuilder.PBString("&"), new Sybase.PowerBuilder.PBString("&amp;"));
					buffer = c__f_global_replace.f_global_replace(buffer, new Sybase.PowerBuilder.PBString("<"), new Sybase.PowerBuilder.PBString("&lt;"));
					buffer = c__f_global_replace.f_global_replace(buffer, new Sybase.PowerBuilder.PBString(">"), new Sybase.PowerBuilder.PBString("&gt;"));
					buffer = c__f_global_replace.f_global_replace(buffer, new Sybase.PowerBuilder.PBString("\'"), new Sybase.PowerBuilder.PBString("&apos;"));
					buffer = c__f_global_replace.f_global_replace(buffer, new Sybase.PowerBuilder.PBString("\""), new Sybase.PowerBuilder.PBString("&quot;"));
				}
				Sybase.PowerBuilder.IPBValue[] responsibleValues = new Sybase.PowerBuilder.IPBValue[] { surname, givenNames };
				Sybase.PowerBuilder.DB.DBStatement responsibleStatement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { responsibleCode });
				responsibleStatement = new Sybase.PowerBuilder.DB.DBStatement(responsibleStatement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
				// The officer name is looked up on lookupTransaction, not sqlca. If sqlca were
				// used, a missing officer row would end the loop early, and a successful lookup
				// would hide the end of the cursor.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, responsibleStatement, new Sybase.PowerBuilder.IPBValue[] { responsibleCode }, responsibleValues, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, lookupTransaction);
				surname = (Sybase.PowerBuilder.PBString)responsibleValues[0];
				givenNames = (Sybase.PowerBuilder.PBString)responsibleValues[1];
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)surname))
				{
					surname = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)givenNames))
				{
					givenNames = new Sybase.PowerBuilder.PBString("");
				}
				// With no officer row found or no name on file, the name may be empty. The line
				// then starts straight after the time header with "- ".
				responsibleName = Sybase.PowerBuilder.PBSystemFunctions.Trim(givenNames + new Sybase.PowerBuilder.PBString(" ") + surname);
				// The header uses a 12-hour clock with an AM/PM suffix, unlike the 24-hour format
				// used for the request timestamps.
				commentHeader = new Sybase.PowerBuilder.PBString("[") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)keyTime, new Sybase.PowerBuilder.PBString("dd-mmm-yyyy hh:mmAM/PM")) + new Sybase.PowerBuilder.PBString("] ");
				commentsText += commentHeader + responsibleName + new Sybase.PowerBuilder.PBString("- ") + buffer + new Sybase.PowerBuilder.PBString("\r\n");
			}
			// The loop keeps going only while the last fetch set SQLCode to zero. Either no more
			// rows or an error ends it.
			fetched = (bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
		} while (fetched);
		// Closes the cursor before the settings are read and the envelope is built.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, commentsCursor);

		// The credentials and configuration name for the Auth element come from the "Asset"
		// settings section, with empty text passed as the third argument.
		webConfig = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("WebConfig"), new Sybase.PowerBuilder.PBString(""));
		userId = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("UserID"), new Sybase.PowerBuilder.PBString(""));
		password = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("Password"), new Sybase.PowerBuilder.PBString(""));
		workRequestTag = new Sybase.PowerBuilder.PBString("<WorkRequest type=\"WorkRequest\"");
		// A null from any part of the work type concatenation leaves workType null. Blanking it
		// keeps the description and WorkTypeCode tests from seeing null.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)workType))
		{
			workType = new Sybase.PowerBuilder.PBString("");
		}
		// buffer still holds the last comment text, so it is reset before being reused for the
		// description.
		buffer = new Sybase.PowerBuilder.PBString("");
		// The Description attribute is the work type plus the location, trimmed and cut to 40
		// characters. For example, "Roads/Pothole" (13 characters), a space and a 30-character
		// location come to 44 characters, which is cut to 40. If both parts are empty, Trim
		// returns "" and the attribute is left out.
		buffer = Sybase.PowerBuilder.PBSystemFunctions.Mid(Sybase.PowerBuilder.PBSystemFunctions.Trim(workType + new Sybase.PowerBuilder.PBString(" ") + locationText), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(40));
		if ((bool)(buffer != new Sybase.PowerBuilder.PBString("")))
		{
			workRequestTag += new Sybase.PowerBuilder.PBString(" Description=\"") + buffer + new Sybase.PowerBuilder.PBString("\"");
		}
		if ((bool)(requestDesc != new Sybase.PowerBuilder.PBString("")))
		{
			workRequestTag += new Sybase.PowerBuilder.PBString(" Details=\"") + requestDesc + new Sybase.PowerBuilder.PBString("\"");
		}
		// The fixed work type code is added only when a work type was built. Otherwise the
		// attribute is left out.
		if ((bool)(workType != new Sybase.PowerBuilder.PBString("")))
		{
			workRequestTag += new Sybase.PowerBuilder.PBString(" WorkTypeCode=\"MERIT\"");
		}
		// This attribute also closes the opening WorkRequest tag, so it must be the last one
		// appended.
		workRequestTag += new Sybase.PowerBuilder.PBString(" PerformAttachmentUpload=\"false\">");
		// The user fields are positional and carry no field names. The empty elements hold their
		// places: 21 fields in all, with the request id second, the property number twentieth and
		// the name counter twenty-first. Inserting or removing an element shifts every later value
		// into a different slot.
		soapXml = new Sybase.PowerBuilder.PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" ") + new Sybase.PowerBuilder.PBString("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"> ") + new Sybase.PowerBuilder.PBString("<soap:Body><WorkRequest_DoCreate xmlns=\"http://TechnologyOneCorp.com/T1.W1.Public/Services\"> ") + new Sybase.PowerBuilder.PBString("<Request> ") + new Sybase.PowerBuilder.PBString("<Auth UserId=\"") + userId + new Sybase.PowerBuilder.PBString("\"  Password=\"") + password + new Sybase.PowerBuilder.PBString("\" Config=\"") + webConfig + new Sybase.PowerBuilder.PBString("\" FunctionName=\"$W1.WRKREQ.CREATE.WS\" /> ") + workRequestTag + new Sybase.PowerBuilder.PBString("<SelectionCodes />") + new Sybase.PowerBuilder.PBString("<WorkTypeUserFields>") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)requestId) + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + requestTimeText + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + customerName + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + mobileNo + new Sybase.PowerBuilder.PBString("\"/>") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + telephone + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + workPhone + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + emailAddress + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + addressText + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + locationText + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + bookedTimeText + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + serviceType + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + requestType + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + functionType + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + propertyNoText + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("<WorkRequestWorkTypeUserField ValueInternal=\"") + nameCtrText + new Sybase.PowerBuilder.PBString("\" />") + new Sybase.PowerBuilder.PBString("</WorkTypeUserFields>") + new Sybase.PowerBuilder.PBString("<WorkTypeSelectionCodes />") + new Sybase.PowerBuilder.PBString("<Attachments />") + new Sybase.PowerBuilder.PBString("<AttachmentsV2 />") + new Sybase.PowerBuilder.PBString("</WorkRequest> ") + new Sybase.PowerBuilder.PBString("</Request></WorkRequest_DoCreate> ") + new Sybase.PowerBuilder.PBString("</soap:Body> ") + new Sybase.PowerBuilder.PBString("</soap:Envelope> ");
		// A blank WebServer setting ends the call with -1. This happens before any web request or
		// database write, so nothing is recorded for this run.
		webServer = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("Asset"), new Sybase.PowerBuilder.PBString("WebServer"), new Sybase.PowerBuilder.PBString(""));
		if ((bool)(webServer == new Sybase.PowerBuilder.PBString("")))
		{
			return new Sybase.PowerBuilder.PBInt(-1);
		}

		// The descriptor asks f_rs_web_service_call to POST the envelope to the configured server.
		// It carries no extra arguments and is tagged with the service and operation names.
		webService.a_mode = new Sybase.PowerBuilder.PBString("POST");
		webService.a_url = webServer;
		webService.a_arguments = new Sybase.PowerBuilder.PBString("");
		webService.a_xml = soapXml;
		webService.a_type = new Sybase.PowerBuilder.PBString("ASSET");
		webService.a_web_service = new Sybase.PowerBuilder.PBString("WorkRequest_DoCreate");
		response = c__f_rs_web_service_call.f_rs_web_service_call(webService);
		// buffer still holds the description text, so it must be cleared here. Otherwise a
		// response without a work request number would still leave buffer non-empty and be treated
		// as success.
		buffer = new Sybase.PowerBuilder.PBString("");
		// Upper makes the keyword search case-insensitive, but the extraction reads the original
		// response. For example, in 'WorkRequestNumber="12345"' the keyword is 17 characters, the
		// first quote is at 19 and the text after it is '12345"'. The second quote is then at 6,
		// so characters 1 to 5 give "12345".
		pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Upper(response), new Sybase.PowerBuilder.PBString("WORKREQUESTNUMBER"));
		if ((bool)(pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			buffer = Sybase.PowerBuilder.PBSystemFunctions.Mid(response, pos);
			pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(buffer, new Sybase.PowerBuilder.PBString("\""));
			if ((bool)(pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				buffer = Sybase.PowerBuilder.PBSystemFunctions.Mid(buffer, pos + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
				pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(buffer, new Sybase.PowerBuilder.PBString("\""));
				if ((bool)(pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					buffer = Sybase.PowerBuilder.PBSystemFunctions.Mid(buffer, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), pos - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
				}
			}
		}

		// A non-empty buffer counts as a work request number and leads to the status updates. An
		// empty one means the service gave no number, and control goes to the timer entry path.
		if ((bool)(buffer != new Sybase.PowerBuilder.PBString("")))
		{
			Sybase.PowerBuilder.IPBValue[] confirmValues = new Sybase.PowerBuilder.IPBValue[] { confirmDescription, statusId };
			// This single-row lookup takes the confirm description and the code_type for the
			// "UNACTIONED" status, ignoring case. code_type is read as a long into statusId for
			// the batch update.
			Sybase.PowerBuilder.DB.DBStatement confirmStatement = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select confirm_description,code_type     from merit_confirm_lookup    where upper (wko_status_txt)= \'UNACTIONED\' " }, null);
			confirmStatement = new Sybase.PowerBuilder.DB.DBStatement(confirmStatement, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, confirmStatement, null, confirmValues, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			confirmDescription = (Sybase.PowerBuilder.PBString)confirmValues[0];
			statusId = (Sybase.PowerBuilder.PBLong)confirmValues[1];
			// Turning off auto-commit makes each update below wait for the explicit commit or
			// rollback that follows it.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);

			// Every sr_wor_t1_batch row with this rel_no gets the returned number and the confirm
			// description. This update commits on its own before the second update runs.
			Sybase.PowerBuilder.DB.DBStatement t1BatchUpdate = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update sr_wor_t1_batch    set wko_request_id = ", ",   wko_request_status_txt = ", "    where rel_no = ", " " }, new Sybase.PowerBuilder.IPBValue[] { buffer, confirmDescription, relNo });
			Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, t1BatchUpdate, new Sybase.PowerBuilder.IPBValue[] { buffer, confirmDescription, relNo }, c__traveller.GetCurrentApplication().sqlca);
			// The update is committed only when SQLCode is zero. Any other result rolls it back
			// and returns -1 before sr_wor_batch is touched.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				return new Sybase.PowerBuilder.PBInt(-1);
			}

			// The batch status change is a separate transaction. If it fails, only this update is
			// rolled back, and the sr_wor_t1_batch row keeps the number already committed above.
			Sybase.PowerBuilder.DB.DBStatement batchUpdate = new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update sr_wor_batch    set status_id = ", "    where rel_no = ", " " }, new Sybase.PowerBuilder.IPBValue[] { statusId, relNo });
			Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, batchUpdate, new Sybase.PowerBuilder.IPBValue[] { statusId, relNo }, c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				return new Sybase.PowerBuilder.PBInt(-1);
			}
		}
		else
		{
			// Today() turned into a datetime gives midnight today. Because startTime is passed by
			// reference, f_rs_write_timer_entry may change it.
			startTime = Sybase.PowerBuilder.PBSystemFunctions.DateTime((Sybase.PowerBuilder.PBAny)Sybase.PowerBuilder.PBSystemFunctions.Today());
			nextTime = Sybase.PowerBuilder.PBSystemFunctions.Now();
			// PoleRate is read as minutes, with "30" passed as the third argument, and multiplied
			// by 60 to get seconds. For example, 30 becomes 1800 seconds added to the current
			// time.
			poleRate = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("T1 Assets"), new Sybase.PowerBuilder.PBString("PoleRate"), new Sybase.PowerBuilder.PBString("30")));
			poleSeconds = poleRate * (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(60);
			nextTime = Sybase.PowerBuilder.PBSystemFunctions.RelativeTime(nextTime, poleSeconds);
			// The end time is the current date and time. It is passed together with the request,
			// the action and the fixed code "9" when the timer entry is written.
			endTime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
			c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref startTime, endTime, requestId, actionId, new Sybase.PowerBuilder.PBString("9"), new Sybase.PowerBuilder.PBString(""));
			return new Sybase.PowerBuilder.PBInt(-1);
		}
		// This point is reached only on the success branch, after both updates have committed.
		return new Sybase.PowerBuilder.PBInt(0);
	}
}
