/*
 * Builds the list of service requests linked to one document and returns it as a result object
 * holding one header per request, plus a status and a message. A separate transaction, set up from
 * the application's connection settings, carries the main cursor over the document's requests. The
 * title, parameter, name and address lookups run on the application transaction instead. Each
 * fetched row is null-defaulted and enriched with a type description, customer name, addresses,
 * officer name, status phrase and detail text, then written into request_dets at position
 * row_count. An empty result or a failed fetch is reported through ws_status and ws_message, and
 * the object is returned in every case.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_ecm : PBNonVisualObject
{
	/// <summary>
	/// Returns the populated result object. ws_status is set to -1 only when the cursor yields no
	/// rows or a fetch fails, and document_description is set only when at least one header was
	/// stored.
	/// </summary>
	[PBFunction("of_get_edms_request_list", PBModifier.None, PBFunctionType.Function)]
	public virtual c__edms_request_list of_get_edms_request_list (PBString user_id, PBString doc_id)
	{
		// Fetch targets for the request cursor. row_count counts successful fetches and is also
		// the index of the request_dets element being filled, starting at 1.
		PBLong request_id = PBLong.DefaultValue,
		 name_id = PBLong.DefaultValue,
		 address_id = PBLong.DefaultValue,
		 location_id = PBLong.DefaultValue,
		 row_count = PBLong.DefaultValue;
		PBString doc_title = PBString.DefaultValue,
		 service_code = PBString.DefaultValue,
		 request_code = PBString.DefaultValue,
		 function_code = PBString.DefaultValue,
		 responsible_code = PBString.DefaultValue,
		 in_time_ind = PBString.DefaultValue,
		 finalise_ind = PBString.DefaultValue,
		 escalate_ind = PBString.DefaultValue,
		 ls_service_type = PBString.DefaultValue,
		 ls_request_type = PBString.DefaultValue,
		 ls_function_type = PBString.DefaultValue,
		 ls_request_type_desc = PBString.DefaultValue,
		 surname = PBString.DefaultValue,
		 given_names = PBString.DefaultValue,
		 ls_customer_name = PBString.DefaultValue,
		 customer_address_type = PBString.DefaultValue,
		 location_address_type = PBString.DefaultValue,
		 customer_address = PBString.DefaultValue,
		 location_address = PBString.DefaultValue,
		 officer_name = PBString.DefaultValue,
		 status_code = PBString.DefaultValue,
		 ls_status_desc = PBString.DefaultValue,
		 detail_text = PBString.DefaultValue;
		PBDateTime received_date = PBDateTime.DefaultValue,
		 booked_dt = PBDateTime.DefaultValue,
		 current_dt = PBDateTime.DefaultValue;
		// A local transaction used only by the request cursor. The loop tests its SQLCode, so the
		// nested selects and helper calls inside the loop cannot end the loop by changing that
		// code, because they never see this variable.
		PBTransaction __sqlcaEmpty = null;
		// The result object is created up front so it can be returned even when no rows are found
		// or an error occurs.
		c__edms_request_list lds_edms_result = (c__edms_request_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__edms_request_list));
		DBCursor get_request_dets = null,
		 get_customer_address = null,
		 get_location_address = null;
		__sqlcaEmpty = (PBTransaction)CreateInstance(typeof(PBTransaction));
		// Copying DBMS and DBParm gives the new transaction the same connection settings as the
		// application's sqlca. This has to happen before Start.
		__sqlcaEmpty.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		__sqlcaEmpty.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// Starts the new transaction with the copied settings, which must be done before the
		// request cursor is opened on it.
		PBSQL.Start(PBSession.CurrentSession.rtthis, __sqlcaEmpty, c__traveller.GetCurrentApplication().FreeDBLibraries);
		IPBValue[] lv_title = new IPBValue[] { doc_title };
		// Reads the document title on the application transaction. A null result is turned into an
		// empty string below, so it can be concatenated safely into the no-requests message.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select doc_title     from sr_document_info    where doc_link_id = ",
		" " }, new IPBValue [] { doc_id }), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue [] { doc_id }, lv_title,
		new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		doc_title = (PBString)lv_title[0];
		if ((bool)PBSystemFunctions.IsNull((PBAny)doc_title))
		{
		    doc_title= new PBString("");
		}
		IPBValue[] lv_types = new IPBValue[] { customer_address_type, location_address_type };
		// Reads the two address type codes from sr_parameters. The first is used for the customer
		// address fallback lookup and the second for the location address fallback.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select wb_atype,wb_ltype     from sr_parameters " }, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), null, lv_types,
		new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		customer_address_type = (PBString)lv_types[0];
		location_address_type = (PBString)lv_types[1];
		
		// Joins document links to requests for this doc_id. The cursor is bound to __sqlcaEmpty,
		// the transaction whose SQLCode drives the loop and the status reporting.
		get_request_dets= new DBCursor("__DBVARPrefix_c1", new string[]{"   select r.request_id,r.request_time,r.service_code,r.request_code,r.function_code,r.responsible_code,   r.status_code,r.address_id,r.location_id,r.name_id,r.finalised_ind,r.in_time_ind,r.escalated_ind,r.booked_time    from sr_document_link d,sr_requests r    where d.request_id = r.request_id and d.doc_link_id = ",
		 " " }, new IPBValue [] { doc_id }, __sqlcaEmpty);
		
		PBSQL.Open(PBSession.CurrentSession.rtthis,  get_request_dets);
		// A do-while is used so the first fetch runs before any test. The loop repeats only while
		// the last fetch returned 0, so 100 (no more rows) or any error code ends it.
		do
		{
		    // The order here must match the cursor's select list and the PBDataType list in the
		    // fetch, all fourteen columns in the same positions.
		    IPBValue[] lv_row = new IPBValue[] { request_id, received_date, service_code, request_code, function_code,
		    responsible_code, status_code, address_id, location_id, name_id, finalise_ind, in_time_ind, escalate_ind, booked_dt };
		    PBSQL.Fetch(PBSession.CurrentSession.rtthis, get_request_dets, new DBStatement(new DBOutputVarInfo[]{new
		    DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new
		    DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) ,
		    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
		     , new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] {
		    PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String,
		    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long,
		    PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String,
		    PBDataType.String, PBDataType.DateTime }, lv_row);
		    // The fetched values are read back from the array slots, because the fetch writes into
		    // the array rather than into the locals.
		    request_id = (PBLong)lv_row[0];
		    received_date = (PBDateTime)lv_row[1];
		    service_code = (PBString)lv_row[2];
		    request_code = (PBString)lv_row[3];
		    function_code = (PBString)lv_row[4];
		    responsible_code = (PBString)lv_row[5];
		    status_code = (PBString)lv_row[6];
		    address_id = (PBLong)lv_row[7];
		    location_id = (PBLong)lv_row[8];
		    name_id = (PBLong)lv_row[9];
		    finalise_ind = (PBString)lv_row[10];
		    in_time_ind = (PBString)lv_row[11];
		    escalate_ind = (PBString)lv_row[12];
		    booked_dt = (PBDateTime)lv_row[13];
		    if ((bool)(__sqlcaEmpty.SQLCode == (PBLong)new PBInt(0)))
		    {
		        // row_count is incremented before any header field is written, so the first
		        // request lands in element 1.
		        row_count++;
		        // Null ids become 0 so the later "> 0" tests treat them as absent. A missing name
		        // then skips the name lookup, and a missing address or location id sends control
		        // to the sr_req_addrs fallback.
		        if ((bool)PBSystemFunctions.IsNull((PBAny)name_id))
		        {
		            name_id= (PBLong)new PBInt(0);
		        }
		        
		        if ((bool)PBSystemFunctions.IsNull((PBAny)address_id))
		        {
		            address_id= (PBLong)new PBInt(0);
		        }
		        
		        if ((bool)PBSystemFunctions.IsNull((PBAny)location_id))
		        {
		            location_id= (PBLong)new PBInt(0);
		        }
		        
		        if ((bool)PBSystemFunctions.IsNull((PBAny)responsible_code))
		        {
		            responsible_code= new PBString("");
		        }
		        
		        // A null or blank finalised indicator counts as "Y", a blank in-time indicator as
		        // "Y", and a blank escalated indicator as "N". For example, a row with all three
		        // null ends up as "Finalised - In time" in the status logic below.
		        if ((bool)(PBSystemFunctions.IsNull((PBAny)finalise_ind) | finalise_ind == new PBString("")))
		        {
		            finalise_ind= new PBString("Y");
		        }
		        
		        if ((bool)(PBSystemFunctions.IsNull((PBAny)in_time_ind) | in_time_ind == new PBString("")))
		        {
		            in_time_ind= new PBString("Y");
		        }
		        
		        if ((bool)(PBSystemFunctions.IsNull((PBAny)escalate_ind) | escalate_ind == new PBString("")))
		        {
		            escalate_ind= new PBString("N");
		        }
		        
		        // The type description is assembled from the service, request and function type
		        // texts, joined with "/". For example, service type "S", request type "R" and a
		        // blank function code give "S/R".
		        ls_service_type= c__f_rs_get_service_type.f_rs_get_service_type(service_code);
		        ls_request_type= c__f_rs_get_request_type.f_rs_get_request_type(service_code,
		        request_code);
		        // The function type is looked up only when a function code is present.
		        if ((bool)!(PBSystemFunctions.IsNull((PBAny)function_code) | function_code == new PBString("")))
		        {
		            ls_function_type= c__f_rs_get_function_type.f_rs_get_function_type(service_code,
		            request_code, function_code);
		        }
		        
		        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_service_type) | ls_service_type == new PBString("")))
		        {
		            ls_request_type_desc= ls_service_type;
		        }
		        
		        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_request_type) | ls_request_type == new PBString("")))
		        {
		            ls_request_type_desc+= new PBString("/") + ls_request_type;
		        }
		        
		        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_function_type) | ls_function_type == new PBString("")))
		        {
		            ls_request_type_desc+= new PBString("/") + ls_function_type;
		        }
		        
		        // The customer name is filled only for a positive name_id. Trim removes the space
		        // left when either part is blank, so given names "J" with an empty surname become
		        // "J".
		        if ((bool)(name_id > (PBLong)new PBInt(0)))
		        {
		            IPBValue[] lv_name = new IPBValue[] { surname, given_names };
		            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_names     from sr_new_name    where name_id = ",
		            " " }, new IPBValue [] { name_id }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
		            new IPBValue [] { name_id }, lv_name, new PBDataType[] { PBDataType.String, PBDataType.String },
		            c__traveller.GetCurrentApplication().sqlca);
		            surname = (PBString)lv_name[0];
		            given_names = (PBString)lv_name[1];
		            if ((bool)PBSystemFunctions.IsNull((PBAny)surname))
		            {
		                surname= new PBString("");
		            }
		            
		            if ((bool)PBSystemFunctions.IsNull((PBAny)given_names))
		            {
		                given_names= new PBString("");
		            }
		            
		            ls_customer_name= PBSystemFunctions.Trim(given_names + new PBString(" ") + surname);
		            ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).customer_name = ls_customer_name;
		        }
		        
		        // Reset for each row so one request's address cannot carry over to the next.
		        customer_address= new PBString("");
		        // A positive address_id on the request is resolved directly. Otherwise the
		        // customer address id is searched in sr_req_addrs by request id and the customer
		        // address type, and resolved only if that lookup gives a positive id.
		        if ((bool)(address_id > (PBLong)new PBInt(0)))
		        {
		            customer_address= c__f_rs_get_address.f_rs_get_address(address_id);
		        }
		        else
		        {
		            // Opened, fetched once and closed within the same iteration on the application
		            // transaction, so only the first matching sr_req_addrs row is used.
		            get_customer_address= new DBCursor( "__DBVARPrefix_c3", new string[]{"select address_id from sr_req_addrs    where request_id = ",
		            "    and address_type = ", " " }, new IPBValue [] { request_id, customer_address_type }, c__traveller.GetCurrentApplication().sqlca);
		            
		            PBSQL.Open(PBSession.CurrentSession.rtthis,  get_customer_address);
		            IPBValue[] lv_address = new IPBValue[] { address_id };
		            PBSQL.Fetch(PBSession.CurrentSession.rtthis, get_customer_address, new DBStatement(new DBOutputVarInfo[]{new
		            DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_address);
		            address_id = (PBLong)lv_address[0];
		            PBSQL.Close(PBSession.CurrentSession.rtthis, get_customer_address);
		            if ((bool)(address_id > (PBLong)new PBInt(0)))
		            {
		                customer_address= c__f_rs_get_address.f_rs_get_address(address_id);
		            }
		            
		        }
		        
		        // The location address follows the same pattern as the customer address, but uses
		        // location_id and the location address type read from sr_parameters.
		        location_address= new PBString("");
		        if ((bool)(location_id > (PBLong)new PBInt(0)))
		        {
		            location_address= c__f_rs_get_address.f_rs_get_address(location_id);
		        }
		        else
		        {
		            get_location_address= new DBCursor("__DBVARPrefix_c2", new string[]{"select address_id from sr_req_addrs    where request_id = ",
		            "    and address_type = ", " " }, new IPBValue [] { request_id, location_address_type }, c__traveller.GetCurrentApplication().sqlca);
		            
		            PBSQL.Open(PBSession.CurrentSession.rtthis,  get_location_address);
		            IPBValue[] lv_location = new IPBValue[] { location_id };
		            PBSQL.Fetch(PBSession.CurrentSession.rtthis, get_location_address, new DBStatement(new DBOutputVarInfo[]{new
		            DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_location);
		            location_id = (PBLong)lv_location[0];
		            PBSQL.Close(PBSession.CurrentSession.rtthis, get_location_address);
		            if ((bool)(location_id > (PBLong)new PBInt(0)))
		            {
		                location_address= c__f_rs_get_address.f_rs_get_address(location_id);
		            }
		            
		        }
		        
		        // The officer name stays empty unless a responsible code is present.
		        officer_name= new PBString("");
		        if ((bool)!(PBSystemFunctions.IsNull((PBAny)responsible_code) | responsible_code == new PBString("")))
		        {
		            officer_name= c__f_rs_get_officer_name.f_rs_get_officer_name(responsible_code);
		        }
		        
		        // Finalised requests report escalation ahead of timing; otherwise in_time_ind "Y"
		        // or "N" picks the phrase. For example, finalised "Y", escalated "N" and in-time
		        // "N" give "Finalised - Over Time".
		        if ((bool)(finalise_ind == new PBString("Y")))
		        {
		            if ((bool)(escalate_ind == new PBString("Y")))
		            {
		                ls_status_desc= new PBString("Finalised and Escalated");
		            }
		            else
		            {
		                if ((bool)(in_time_ind == new PBString("Y")))
		                {
		                    ls_status_desc= new PBString("Finalised - In time");
		                }
		                else
		                {
		                    if ((bool)(in_time_ind == new PBString("N")))
		                    {
		                        ls_status_desc= new PBString("Finalised - Over Time");
		                    }
		                    
		                }
		                
		            }
		            
		        }
		        else
		        {
		            // For open requests the checks run in this order: a status code equal to
		            // SUSPENDED in any letter case, then escalation, then the comparison of
		            // current_dt with booked_dt.
		            if ((bool)(PBSystemFunctions.Upper(status_code) == new PBString("SUSPENDED")))
		            {
		                ls_status_desc= new PBString("Open but Suspended");
		            }
		            else
		            {
		                if ((bool)(escalate_ind == new PBString("Y")))
		                {
		                    ls_status_desc= new PBString("Open and Escalated");
		                }
		                else
		                {
		                    if ((bool)(current_dt > booked_dt))
		                    {
		                        ls_status_desc= new PBString("Open - Over Time");
		                    }
		                    else
		                    {
		                        if ((bool)(current_dt <= booked_dt))
		                        {
		                            ls_status_desc= new PBString("Open - In Time");
		                        }
		                        
		                    }
		                    
		                }
		                
		            }
		            
		        }
		        
		        // All header fields for this request go into the same request_dets element, the
		        // one addressed through Extend with the current row_count.
		        detail_text= c__f_rs_get_detail_text.f_rs_get_detail_text(request_id);
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).request_id = request_id;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).srf_name = ls_request_type_desc;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).location_address = location_address;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).customer_address = customer_address;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).officer_name = officer_name;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).received_date = received_date;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).request_status = ls_status_desc;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).request_details = detail_text;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).location_id = location_id;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).name_id = name_id;
		        ((c__request_header)(object)((PBArray)lds_edms_result.request_dets)[lds_edms_result.request_dets.Extend((int)row_count)]).due_date = booked_dt;
		    }
		    else
		    {
		        // SQLCode 100 means the cursor has no more rows. It is reported as a failure only
		        // when nothing was fetched at all, so a normal end after some rows leaves
		        // ws_status unchanged.
		        if ((bool)(__sqlcaEmpty.SQLCode == (PBLong)new PBInt(100)))
		        {
		            if ((bool)(row_count == (PBLong)new PBInt(0)))
		            {
		                lds_edms_result.ws_status = (PBLong)new PBInt(-1);
		                lds_edms_result.ws_message = new PBString("No Requests found for Document: ") + doc_title;
		            }
		        }
		        else
		        {
		            // Any other code is reported with the error text from the cursor's
		            // transaction. Headers stored before the error stay in the returned result.
		            lds_edms_result.ws_status = (PBLong)new PBInt(-1);
		            lds_edms_result.ws_message = new PBString("Error - SQL: ") + __sqlcaEmpty.SQLErrText;
		        }
		        
		    }
		    
		}
		while ((bool)!(__sqlcaEmpty.SQLCode != (PBLong)new PBInt(0)));
		// The request cursor is closed once the loop has ended, whether it stopped on 100 or on an
		// error.
		PBSQL.Close(PBSession.CurrentSession.rtthis, get_request_dets);
		// An upper bound above zero means at least one header was stored. Only then is the
		// document title copied into the result.
		if ((bool)(PBSystemFunctions.UpperBound((PBAny)lds_edms_result.request_dets) >
		(PBLong)new PBInt(0)))
		{
		    lds_edms_result.document_description = doc_title;
		}
		
		return lds_edms_result;
	}
}
