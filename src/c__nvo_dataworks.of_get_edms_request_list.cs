/*
 * Builds the request list for one document. It reads the document title and two address types
 * first, then walks a cursor over every request linked to doc_id and turns each fetched row into a
 * request header. Each header is completed with helper-function lookups (service, request and
 * function types, addresses, officer name, detail text) and a status phrase derived from the row's
 * indicator flags. Single-row selects and the address cursors run on the application's sqlca,
 * while the main cursor runs on a separate transaction. Failure or an empty result is reported
 * through ws_status and ws_message on the returned object rather than by the return value.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_dataworks",PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]

public partial class c__nvo_dataworks : PBNonVisualObject
{
	#region Functions
	
	#region of_get_edms_request_list
	
	/// <summary>
	/// Returns a newly created c__edms_request_list whose request_dets holds one header per fetched
	/// request, in fetch order. Callers must check ws_status and ws_message, since the object is
	/// returned whether or not any rows were found.
	/// </summary>
	[PBFunction("of_get_edms_request_list", PBModifier.None, PBFunctionType.Function)]
	
	public virtual c__edms_request_list of_get_edms_request_list(PBString user_id, PBString doc_id)
	{
		//<declaration>
		PBLong request_id_local = PBLong.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBLong address_id_local = PBLong.DefaultValue;
		PBLong loc_id = PBLong.DefaultValue;
		PBLong dets_count = PBLong.DefaultValue;
		PBString doc_title_local = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString responsible_code = PBString.DefaultValue;
		PBString in_time_ind = PBString.DefaultValue;
		PBString finalised_ind = PBString.DefaultValue;
		PBString escalated_ind = PBString.DefaultValue;
		PBString service_type = PBString.DefaultValue;
		PBString request_type = PBString.DefaultValue;
		PBString function_type = PBString.DefaultValue;
		PBString srf_name_txt = PBString.DefaultValue;
		PBString srf_surname = PBString.DefaultValue;
		PBString srf_given_names = PBString.DefaultValue;
		PBString customer_name_txt = PBString.DefaultValue;
		PBString cust_addr_type = PBString.DefaultValue;
		PBString loc_addr_type = PBString.DefaultValue;
		PBString customer_addr_txt = PBString.DefaultValue;
		PBString loc_addr_txt = PBString.DefaultValue;
		PBString officer_name = PBString.DefaultValue;
		PBString status_code = PBString.DefaultValue;
		PBString status_txt = PBString.DefaultValue;
		PBString detail_text = PBString.DefaultValue;
		PBDateTime received_date = PBDateTime.DefaultValue;
		PBDateTime due_date = PBDateTime.DefaultValue;
		PBDateTime check_date = PBDateTime.DefaultValue;
		PBTransaction local_trans;
		local_trans=null;
		c__edms_request_list request_list_local;
		// The result object is created before any query, so there is always something to return,
		// even when the cursor yields nothing or fails.
		request_list_local = (c__edms_request_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__edms_request_list));
		DBCursor get_lodgements;
		DBCursor get_cust_addr;
		DBCursor get_loc_addr;
		//</declaration>

		#region Code
		
		
		local_trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
		// The cursor transaction takes only DBMS and DBParm from sqlca, and PBSQL.Start is called
		// with it before get_lodgements is declared on it.
		local_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		local_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(PBSession.CurrentSession.rtthis, local_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);

		IPBValue[] title_values = new IPBValue[] { doc_title_local };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select doc_title     from sr_document_info    where doc_link_id = ", " " }, new IPBValue[] { doc_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { doc_id }, title_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		doc_title_local = (PBString)title_values[0];
		// A null title becomes empty, so the no-requests message and document_description below
		// get text rather than null.
		if ((bool)PBSystemFunctions.IsNull(doc_title_local))
		{
			doc_title_local = "";
		}
		// wb_atype and wb_ltype select which sr_req_addrs rows count as the customer and location
		// address. They are used only when a request row has no address_id or location_id of its
		// own.
		IPBValue[] type_values = new IPBValue[] { cust_addr_type, loc_addr_type };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select wb_atype,wb_ltype     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), null, type_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		cust_addr_type = (PBString)type_values[0];
		loc_addr_type = (PBString)type_values[1];
		
		// doc_id is bound into the statement; request_time is read into received_date and
		// booked_time into due_date.
		get_lodgements = new DBCursor("__DBVARPrefix_c1", new string[] { "   select r.request_id,r.request_time,r.service_code,r.request_code,r.function_code,r.responsible_code,   r.status_code,r.address_id,r.location_id,r.name_id,r.finalised_ind,r.in_time_ind,r.escalated_ind,r.booked_time    from sr_document_link d,sr_requests r    where d.request_id = r.request_id and d.doc_link_id = ", " " }, new IPBValue[] { doc_id }, local_trans);
		PBSQL.Open(PBSession.CurrentSession.rtthis, get_lodgements);
		// Loops while SQLCode is 0. A value of 0 means a row was read and is processed, 100 means
		// the cursor is exhausted, and any other value is an error. Either of the last two ends
		// the loop after its branch runs.
		do
		{
			// The order of this array must match the select column order and the type list in the
			// fetch, or values land in the wrong variables.
			IPBValue[] lodgement_values = new IPBValue[] { request_id_local, received_date, service_code, request_code, function_code, responsible_code, status_code, address_id_local, loc_id, name_id, finalised_ind, in_time_ind, escalated_ind, due_date };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, get_lodgements, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime }, lodgement_values);
			request_id_local = (PBLong)lodgement_values[0];
			received_date = (PBDateTime)lodgement_values[1];
			service_code = (PBString)lodgement_values[2];
			request_code = (PBString)lodgement_values[3];
			function_code = (PBString)lodgement_values[4];
			responsible_code = (PBString)lodgement_values[5];
			status_code = (PBString)lodgement_values[6];
			address_id_local = (PBLong)lodgement_values[7];
			loc_id = (PBLong)lodgement_values[8];
			name_id = (PBLong)lodgement_values[9];
			finalised_ind = (PBString)lodgement_values[10];
			in_time_ind = (PBString)lodgement_values[11];
			escalated_ind = (PBString)lodgement_values[12];
			due_date = (PBDateTime)lodgement_values[13];
		if ((bool)(local_trans.SQLCode == new PBInt(0)))
		{
			// dets_count is the 1-based slot in request_dets for this row, so the first row fills
			// slot 1, the second slot 2, and so on.
			dets_count++;
			// Null ids become 0 so that the later greater-than-zero tests treat them as absent.
			if ((bool)PBSystemFunctions.IsNull(name_id))
			{
				name_id = new PBInt(0);
			}
			if ((bool)PBSystemFunctions.IsNull(address_id_local))
			{
				address_id_local = new PBInt(0);
			}
			if ((bool)PBSystemFunctions.IsNull(loc_id))
			{
				loc_id = new PBInt(0);
			}
			if ((bool)PBSystemFunctions.IsNull(responsible_code))
			{
				responsible_code = "";
			}
			// Blank or null flags get defaults. A row with all three missing counts as finalised,
			// in time and not escalated, which later yields "Finalised - In time".
			if ((bool)(PBSystemFunctions.IsNull(in_time_ind) | in_time_ind == ""))
			{
				in_time_ind = "Y";
			}
			if ((bool)(PBSystemFunctions.IsNull(finalised_ind) | finalised_ind == ""))
			{
				finalised_ind = "Y";
			}
			if ((bool)(PBSystemFunctions.IsNull(escalated_ind) | escalated_ind == ""))
			{
				escalated_ind = "N";
			}
			service_type = c__f_rs_get_service_type.f_rs_get_service_type(service_code);
			request_type = c__f_rs_get_request_type.f_rs_get_request_type(service_code, request_code);
			if ((bool)!(PBSystemFunctions.IsNull(function_code) | function_code == ""))
			{
				function_type = c__f_rs_get_function_type.f_rs_get_function_type(service_code, request_code, function_code);
			}
			// Joins the non-empty type names with slashes. For example, service type "A", request
			// type "B" and function type "C" give "A/B/C".
			if ((bool)!(PBSystemFunctions.IsNull(service_type) | service_type == ""))
			{
				srf_name_txt = service_type;
			}
			if ((bool)!(PBSystemFunctions.IsNull(request_type) | request_type == ""))
			{
				srf_name_txt = srf_name_txt + "/" + request_type;
			}
			if ((bool)!(PBSystemFunctions.IsNull(function_type) | function_type == ""))
			{
				srf_name_txt = srf_name_txt + "/" + function_type;
			}
			
			// The customer name is looked up and stored only when name_id is positive. Given names
			// "Ann" with a null surname become "Ann " and then "Ann" after Trim.
			if ((bool)(name_id > new PBInt(0)))
			{
				IPBValue[] name_values = new IPBValue[] { srf_surname, srf_given_names };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names     from sr_new_name    where name_id = ", " " }, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { name_id }, name_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				srf_surname = (PBString)name_values[0];
				srf_given_names = (PBString)name_values[1];
				if ((bool)PBSystemFunctions.IsNull(srf_surname))
				{
					srf_surname = "";
				}
				if ((bool)PBSystemFunctions.IsNull(srf_given_names))
				{
					srf_given_names = "";
				}
				customer_name_txt = PBSystemFunctions.Trim(srf_given_names + new PBString(" ") + srf_surname);
				((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).customer_name = customer_name_txt;
			}
			customer_addr_txt = "";
			// A positive address_id on the request is formatted directly. Otherwise the address is
			// looked up in sr_req_addrs by request and the customer address type.
			if ((bool)(address_id_local > new PBInt(0)))
			{
				customer_addr_txt = c__f_rs_get_address.f_rs_get_address(address_id_local);
			}
			else
			{
				
				// Only the first matching address row is fetched, and the cursor is closed at
				// once. If there is no match or the id is not positive, customer_addr_txt stays
				// empty.
				get_cust_addr = new DBCursor("__DBVARPrefix_c3", new string[] { "select address_id from sr_req_addrs    where request_id = ", "    and address_type = ", " " }, new IPBValue[] { request_id_local, cust_addr_type }, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, get_cust_addr);
				IPBValue[] cust_addr_values = new IPBValue[] { address_id_local };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, get_cust_addr, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, cust_addr_values);
				address_id_local = (PBLong)cust_addr_values[0];
				PBSQL.Close(PBSession.CurrentSession.rtthis, get_cust_addr);
				if ((bool)(address_id_local > new PBInt(0)))
				{
					customer_addr_txt = c__f_rs_get_address.f_rs_get_address(address_id_local);
				}
			}
			loc_addr_txt = "";
			// The location address follows the same pattern as the customer address but uses
			// wb_ltype. A fetched id replaces loc_id, and that value is what gets stored in the
			// header.
			if ((bool)(loc_id > new PBInt(0)))
			{
				loc_addr_txt = c__f_rs_get_address.f_rs_get_address(loc_id);
			}
			else
			{
				
				get_loc_addr = new DBCursor("__DBVARPrefix_c2", new string[] { "select address_id from sr_req_addrs    where request_id = ", "    and address_type = ", " " }, new IPBValue[] { request_id_local, loc_addr_type }, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, get_loc_addr);
				IPBValue[] loc_addr_values = new IPBValue[] { loc_id };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, get_loc_addr, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, loc_addr_values);
				loc_id = (PBLong)loc_addr_values[0];
				PBSQL.Close(PBSession.CurrentSession.rtthis, get_loc_addr);
				if ((bool)(loc_id > new PBInt(0)))
				{
					loc_addr_txt = c__f_rs_get_address.f_rs_get_address(loc_id);
				}
			}
			officer_name = "";
			// The officer name is looked up only for a non-blank responsible_code; otherwise it
			// stays empty.
			if ((bool)!(PBSystemFunctions.IsNull(responsible_code) | responsible_code == ""))
			{
				officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(responsible_code);
			}
			// Finalised rows are checked first, and within them escalation wins over the in-time
			// flag. A finalised row whose in_time_ind is neither "Y" nor "N" leaves status_txt as
			// it was.
			if ((bool)(finalised_ind == "Y"))
			{
				if ((bool)(escalated_ind == "Y"))
				{
					status_txt = "Finalised and Escalated";
				}
				else if ((bool)(in_time_ind == "Y"))
				{
					status_txt = "Finalised - In time";
				}
				else if ((bool)(in_time_ind == "N"))
				{
					status_txt = "Finalised - Over Time";
				}
			}
			else if ((bool)(PBSystemFunctions.Upper(status_code) == "SUSPENDED"))
			{
				status_txt = "Open but Suspended";
			}
			else if ((bool)(escalated_ind == "Y"))
			{
				status_txt = "Open and Escalated";
			}
			else if ((bool)(check_date > due_date))
			{
				status_txt = "Open - Over Time";
			}
			else if ((bool)(check_date <= due_date))
			{
				status_txt = "Open - In Time";
			}
			// Once the status is settled, each computed value is written into the header at slot
			// dets_count, one field per statement.
			detail_text = c__f_rs_get_detail_text.f_rs_get_detail_text(request_id_local);
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).request_id = request_id_local;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).srf_name = srf_name_txt;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).location_address = loc_addr_txt;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).customer_address = customer_addr_txt;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).officer_name = officer_name;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).received_date = received_date;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).request_status = status_txt;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).request_details = detail_text;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).location_id = loc_id;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).name_id = name_id;
			((c__request_header)((PBArray)request_list_local.request_dets)[request_list_local.request_dets.Extend((int)dets_count)]).due_date = due_date;
		}
		else if ((bool)(local_trans.SQLCode == new PBInt(100)))
		{
			// The no-requests message is set only when the cursor ends before any row was read. A
			// document with at least one request leaves ws_status untouched.
			if ((bool)(dets_count == new PBInt(0)))
			{
				request_list_local.ws_status = new PBInt(-1);
				request_list_local.ws_message = new PBString("No Requests found for Document: ") + doc_title_local;
			}
		}
		else
		{
			// Any other SQLCode marks the list as failed with the database error text. Headers
			// already filled before the error remain in request_dets.
			request_list_local.ws_status = new PBInt(-1);
			request_list_local.ws_message = new PBString("Error - SQL: ") + local_trans.SQLErrText;
		}
		
		} while ((bool)!(local_trans.SQLCode != new PBInt(0)));
		// The main cursor is closed once, after the loop, whichever way the loop ended.
		PBSQL.Close(PBSession.CurrentSession.rtthis, get_lodgements);
		// The description is set only when at least one header exists, so an empty list carries no
		// document title.
		if ((bool)(PBSystemFunctions.UpperBound(request_list_local.request_dets) > new PBInt(0)))
		{
			request_list_local.document_description = doc_title_local;
		}
		return request_list_local;
		#endregion
	}
	#endregion
	#endregion
}
