/*
 * Finds the names linked to service requests for a caller who first passes a login check; if the
 * check fails, the returned c__name_list carries only the login status and message. Otherwise it
 * connects a separate transaction built from the application's sqlca settings. Each non-empty
 * search field in a_search becomes an "and ..." clause, with single quotes doubled by
 * sql_quote_escape, and the joined SELECT runs through a dynamic cursor. Each fetched row becomes
 * one c__name_list_details element, filled out with descriptions from the service, request,
 * function, officer and code lookups. The cursor is then closed and the connections are stopped
 * before the list is returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;
using System.Windows.Forms;
	
	public partial class c__ws_traveller : PBNonVisualObject
	{
		#region Instance variables
		#endregion

		#region Construction/Destruction 

		#endregion
		#region Object behaviors ...
		/// <summary>
		/// Search entry point: user_id and password go only to the login check, and a_search
		/// supplies every filter. The result object is created up front, so a caller always gets a
		/// c__name_list back, filled either with login status or with matching rows.
		/// </summary>
		[PBFunctionAttribute(@"ws_get_name_list",PBModifier.None,PBFunctionType.Function)]
		public virtual c__name_list ws_get_name_list (PBString user_id ,PBString password ,c__name_list_input a_search )
		{
			//Declaration area
			PBLong ws_status=PBLong.DefaultValue;

			// Row counter for the output array: it is incremented once per successfully fetched
			// row and used as the element index for all of that row's fields.
			PBLong l_ord=PBLong.DefaultValue;

			// Holds the position of "database" inside the login message; it decides below whether
			// the application's sqlca is disconnected.
			PBLong l_row_no=PBLong.DefaultValue;

			// Used twice: first as the request_id search filter, where zero means no filter, and
			// then overwritten by each fetched row's request_id.
			PBLong request_id=PBLong.DefaultValue;

			PBLong name_id1=PBLong.DefaultValue;

			PBString ws_message=PBString.DefaultValue;

			PBString l_function_code=PBString.DefaultValue;

			PBString l_request_desc=PBString.DefaultValue;

			PBString l_service_name=PBString.DefaultValue;

			PBString l_function_desc=PBString.DefaultValue;

			PBString l_officer=PBString.DefaultValue;

			// Used twice: first as the upper-cased status filter that selects an indicator, and
			// later as each fetched row's raw status_code, which feeds the status description
			// lookup.
			PBString l_status=PBString.DefaultValue;

			PBString l_priority=PBString.DefaultValue;

			PBString l_service_code=PBString.DefaultValue;

			PBString l_request_code=PBString.DefaultValue;

			PBString l_responsible_code=PBString.DefaultValue;

			PBString l_pref_title=PBString.DefaultValue;

			PBString l_phone_no=PBString.DefaultValue;

			PBString l_work_no=PBString.DefaultValue;

			PBString l_mobile_no=PBString.DefaultValue;

			PBString l_email=PBString.DefaultValue;

			PBString l_company=PBString.DefaultValue;

			PBString l_name_type=PBString.DefaultValue;

			// Set from the status filter before the query is built, then overwritten by each
			// fetched row's finalised_ind value. The same two uses apply to l_in_time_ind and
			// l_escalated_ind.
			PBString l_finalised_ind=PBString.DefaultValue;

			PBString l_in_time_ind=PBString.DefaultValue;

			PBString l_escalated_ind=PBString.DefaultValue;

			PBString l_count_only=PBString.DefaultValue;

			PBString l_division_code=PBString.DefaultValue;

			PBString l_department_code=PBString.DefaultValue;

			PBString l_provider_no=PBString.DefaultValue;

			PBString s_surname =PBString.DefaultValue;

			PBString s_given_name =PBString.DefaultValue;

			PBString s_email =PBString.DefaultValue;

			PBString s_phone_no =PBString.DefaultValue;

			PBString s_work_no =PBString.DefaultValue;

			PBString s_mobile_no =PBString.DefaultValue;

			PBString s_officer_code =PBString.DefaultValue;

			PBString s_status_code =PBString.DefaultValue;

			PBString s_priority_code =PBString.DefaultValue;

			PBString s_division_code =PBString.DefaultValue;

			PBString s_department_code =PBString.DefaultValue;

			PBString s_company =PBString.DefaultValue;

			PBString s_provider =PBString.DefaultValue;

			PBString s_name_type =PBString.DefaultValue;

			PBString s_service_code =PBString.DefaultValue;

			PBString s_request_code =PBString.DefaultValue;

			PBString s_function_code =PBString.DefaultValue;

			PBString sl_surname =PBString.DefaultValue;

			PBString sl_given_name =PBString.DefaultValue;

			PBString sl_status =PBString.DefaultValue;

			PBString sl_priority =PBString.DefaultValue;

			PBString sl_provider =PBString.DefaultValue;

			PBString sl_division =PBString.DefaultValue;

			PBString sl_department =PBString.DefaultValue;

			PBString l_sql_stmt =PBString.DefaultValue;

			// Collects the optional filter clauses. Each one begins with "and " so that it can
			// follow the fixed join conditions directly.
			PBString sl_where =PBString.DefaultValue;

			PBString sl_order =PBString.DefaultValue;

			PBDate ld_request_date =PBDate.DefaultValue;

			PBDate ld_due_date =PBDate.DefaultValue;

			PBDate ld_status_datefrom =PBDate.DefaultValue;

			PBDate ld_due_datefrom =PBDate.DefaultValue;

			PBDate ld_status_date =PBDate.DefaultValue;

			PBDate ld_request_date_timeto =PBDate.DefaultValue;

			PBDateTime ldt_request =PBDateTime.DefaultValue;

			PBDateTime ldt_due =PBDateTime.DefaultValue;

			PBDateTime ldt_status =PBDateTime.DefaultValue;

			PBBoolean lb_validated =PBBoolean.DefaultValue;

			c__login_result lst_login_result =(c__login_result) base.CreateInstance(typeof(c__login_result));

			c__name_list lst_name_list =(c__name_list) base.CreateInstance(typeof(c__name_list));

			c__st_rs_code_ret st_rs_code_ret =(c__st_rs_code_ret) base.CreateInstance(typeof(c__st_rs_code_ret));

			PBTransaction ltr_search =null;

			DBCursor lds_a =null;

			
			//Executable code area
			lst_login_result=PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
			// Validation flag, status and message are copied out of the cloned login result;
			// status and message are passed on unchanged when validation fails.
			lb_validated=lst_login_result.validated;
			ws_status=lst_login_result.ws_status;
			ws_message=lst_login_result.ws_message;
			// On a failed login no transaction is opened and no query runs, so the returned list
			// has no detail rows.
			if ((bool)((lb_validated==(PBBoolean)false))) 
			{
				lst_name_list.ws_status=ws_status;
				lst_name_list.ws_message=ws_message;
			}
			else
			{
				// The search runs on its own PBTransaction rather than on sqlca. DBMS, Database,
				// ServerName and DBParm are copied across before connecting, because those four
				// values are all the connection gets.
				ltr_search=(PBTransaction) base.CreateInstance(typeof(PBTransaction));
				ltr_search.DBMS=c__traveller.GetCurrentApplication().sqlca.DBMS;
				ltr_search.Database=c__traveller.GetCurrentApplication().sqlca.Database;
				ltr_search.ServerName=c__traveller.GetCurrentApplication().sqlca.ServerName;
				ltr_search.DBParm=c__traveller.GetCurrentApplication().sqlca.DBParm;
				// Connects ltr_search; the prepare, cursor and fetch calls below all depend on
				// this transaction, and it is stopped again before the method returns.
				PBSQL.Start(base.rtthis,ltr_search,c__traveller.GetCurrentApplication().FreeDBLibraries);
				// Every filter is copied out of a_search into locals first; the clause builders
				// below read only these locals.
				s_surname=a_search.surname;
				s_given_name=a_search.given_name;
				s_officer_code=a_search.officer_code;
				s_company=a_search.company;
				s_email=a_search.email;
				s_name_type=a_search.name_type;
				s_phone_no=a_search.phone_no;
				s_mobile_no=a_search.mobile_no;
				s_work_no=a_search.work_no;
				request_id=a_search.request_id;
				s_priority_code=a_search.priority_code;
				s_status_code=a_search.status_code;
				s_division_code=a_search.division_code;
				s_department_code=a_search.department_code;
				s_provider=a_search.provider;
				s_service_code=a_search.service_code;
				s_request_code=a_search.request_code;
				s_function_code=a_search.function_code;
				ld_request_date=a_search.request_date_from;
				ld_request_date_timeto=a_search.request_date_to;
				ld_due_date=a_search.due_date_from;
				// The due range is crossed over by name: ld_due_date holds due_date_from and
				// serves as the lower bound on booked_date, while ld_due_datefrom holds
				// due_date_to and serves as the upper bound. The status pair follows the same
				// pattern: ld_status_datefrom is the lower bound and ld_status_date the upper
				// bound.
				ld_due_datefrom=a_search.due_date_to;
				ld_status_datefrom=a_search.status_date_from;
				ld_status_date=a_search.status_date_to;
				// An empty string means "no indicator filter" for all three indicators; only a
				// recognised status keyword below sets one of them.
				l_finalised_ind=new PBString("");
				l_in_time_ind=new PBString("");
				l_escalated_ind=new PBString("");
				// Status text is not matched against a column directly. It maps to one indicator
				// flag: "open", read case-insensitively via Upper, becomes finalised_ind 'N',
				// "closed" becomes 'Y', and "in-time - yes", "in-time - no" and "escalated" set
				// the in-time or escalated flag. Any other value adds no status filter at all.
				if ((bool)(!(PBSystemFunctions.IsNull(s_status_code) || s_status_code==new PBString("")))) 
				{
					l_status=PBSystemFunctions.Upper(s_status_code);
					if ((bool)((l_status==new PBString("OPEN")))) 
					{
						l_finalised_ind=new PBString("N");
					}
					else if ((bool)((l_status==new PBString("CLOSED")))) 
					{
						l_finalised_ind=new PBString("Y");
					}
					else if ((bool)((l_status==new PBString("IN-TIME - YES")))) 
					{
						l_in_time_ind=new PBString("Y");
					}
					else if ((bool)((l_status==new PBString("IN-TIME - NO")))) 
					{
						l_in_time_ind=new PBString("N");
					}
					else if ((bool)((l_status==new PBString("ESCALATED")))) 
					{
						l_escalated_ind=new PBString("Y");
					}
				}
				// Null and empty-string inputs are treated alike in every check below: either one
				// skips that field's clause.
				sl_where=new PBString("");
				if ((bool)(!(PBSystemFunctions.IsNull(s_surname) || s_surname==new PBString("")))) 
				{
					// Surname and given names match as substrings through like '%...%'. For
					// example, input ab'c is escaped to ab''c and gives "and sr_new_name.surname
					// like '%ab''c%' ".
					sl_where+=new PBString("and sr_new_name.surname like '%")+sql_quote_escape(s_surname)+new PBString("%' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_given_name) || s_given_name==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_new_name.given_names like '%")+sql_quote_escape(s_given_name)+new PBString("%' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_company) || s_company==new PBString("")))) 
				{
					// Company, email and the phone numbers must match exactly with =. The value is
					// still quote-escaped, so an apostrophe in it stays inside the string literal.
					sl_where+=new PBString("and sr_new_name.company_name = '")+sql_quote_escape(s_company)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_email) || s_email==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_new_name.email_address = '")+sql_quote_escape(s_email)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_phone_no) || s_phone_no==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_new_name.telephone = '")+sql_quote_escape(s_phone_no)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_mobile_no) || s_mobile_no==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_new_name.mobile_no = '")+sql_quote_escape(s_mobile_no)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_work_no) || s_work_no==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_new_name.work_phone = '")+sql_quote_escape(s_work_no)+new PBString("' ");
				}
				// A request_id of zero, the value an unset numeric field carries, is treated like
				// null and adds no filter.
				if ((bool)(!(PBSystemFunctions.IsNull(request_id) || request_id==(PBLong)new PBInt(0)))) 
				{
					// The id is written as a bare number through String(), with no quotes, because
					// it is compared as a number.
					sl_where+=new PBString("and sr_requests.request_id = ")+PBSystemFunctions.String(request_id);
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_officer_code) || s_officer_code==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.responsible_code = '")+sql_quote_escape(s_officer_code)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_priority_code) || s_priority_code==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.priority_code = '")+sql_quote_escape(s_priority_code)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_division_code) || s_division_code==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.div_code = '")+sql_quote_escape(s_division_code)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_department_code) || s_department_code==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.dep_code = '")+sql_quote_escape(s_department_code)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_service_code) || s_service_code==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.service_code = '")+sql_quote_escape(s_service_code)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_request_code) || s_request_code==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.request_code = '")+sql_quote_escape(s_request_code)+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(s_function_code) || s_function_code==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.function_code = '")+sql_quote_escape(s_function_code)+new PBString("' ");
				}
				// A date counts as unset when it is null or its year is 1 or 1900; any other date
				// becomes an inclusive bound written as a quoted yyyy-mm-dd literal. The request,
				// booked and status date ranges each follow this rule separately for their lower
				// and upper ends.
				if ((bool)(!(PBSystemFunctions.IsNull(ld_request_date) || PBSystemFunctions.Year(ld_request_date)==new PBInt(1) || PBSystemFunctions.Year(ld_request_date)==new PBInt(1900)))) 
				{
					sl_where+=new PBString("and sr_requests.request_date >= '")+PBSystemFunctions.String(ld_request_date,new PBString("yyyy-mm-dd"))+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(ld_request_date_timeto) || PBSystemFunctions.Year(ld_request_date_timeto)==new PBInt(1) || PBSystemFunctions.Year(ld_request_date_timeto)==new PBInt(1900)))) 
				{
					sl_where+=new PBString("and sr_requests.request_date <= '")+PBSystemFunctions.String(ld_request_date_timeto,new PBString("yyyy-mm-dd"))+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(ld_due_date) || PBSystemFunctions.Year(ld_due_date)==new PBInt(1) || PBSystemFunctions.Year(ld_due_date)==new PBInt(1900)))) 
				{
					sl_where+=new PBString("and sr_requests.booked_date >= '")+PBSystemFunctions.String(ld_due_date,new PBString("yyyy-mm-dd"))+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(ld_due_datefrom) || PBSystemFunctions.Year(ld_due_datefrom)==new PBInt(1) || PBSystemFunctions.Year(ld_due_datefrom)==new PBInt(1900)))) 
				{
					sl_where+=new PBString("and sr_requests.booked_date <= '")+PBSystemFunctions.String(ld_due_datefrom,new PBString("yyyy-mm-dd"))+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(ld_status_datefrom) || PBSystemFunctions.Year(ld_status_datefrom)==new PBInt(1) || PBSystemFunctions.Year(ld_status_datefrom)==new PBInt(1900)))) 
				{
					sl_where+=new PBString("and sr_requests.status_date >= '")+PBSystemFunctions.String(ld_status_datefrom,new PBString("yyyy-mm-dd"))+new PBString("' ");
				}
				if ((bool)(!(PBSystemFunctions.IsNull(ld_status_date) || PBSystemFunctions.Year(ld_status_date)==new PBInt(1) || PBSystemFunctions.Year(ld_status_date)==new PBInt(1900)))) 
				{
					sl_where+=new PBString("and sr_requests.status_date <= '")+PBSystemFunctions.String(ld_status_date,new PBString("yyyy-mm-dd"))+new PBString("' ");
				}
				// The three indicator clauses use the flags derived from the status filter. They
				// insert only the fixed values 'Y' or 'N', so they need no escaping.
				if ((bool)((l_finalised_ind!=new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.finalised_ind = '")+l_finalised_ind+new PBString("' ");
				}
				if ((bool)((l_in_time_ind!=new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.in_time_ind = '")+l_in_time_ind+new PBString("' ");
				}
				if ((bool)((l_escalated_ind!=new PBString("")))) 
				{
					sl_where+=new PBString("and sr_requests.escalated_ind = '")+l_escalated_ind+new PBString("' ");
				}
				// The name type filter is applied to sr_req_names, the link table, so it restricts
				// which role a name plays on a request.
				if ((bool)(!(PBSystemFunctions.IsNull(s_name_type) || s_name_type==new PBString("")))) 
				{
					sl_where+=new PBString("and sr_req_names.name_type = '")+sql_quote_escape(s_name_type)+new PBString("' ");
				}
				// Fixed part of the query: a DISTINCT select over 27 columns joining requests to
				// names through sr_req_names. The column order here must stay in step with the 27
				// fetch slots and the type array below.
				l_sql_stmt=new PBString(@"SELECT DISTINCT sr_new_name.surname,")+
				new PBString(@"sr_new_name.given_names, ")+
				new PBString(@"sr_new_name.pref_title, ")+
				new PBString(@"sr_new_name.telephone, ")+
				new PBString(@"sr_new_name.work_phone, ")+
				new PBString(@"sr_new_name.mobile_no, ")+
				new PBString(@"sr_new_name.email_address, ")+
				new PBString(@"sr_new_name.company_name, ")+
				new PBString(@"sr_req_names.name_type, ")+
				new PBString(@"sr_req_names.name_id, ")+
				new PBString(@"sr_requests.request_id, ")+
				new PBString(@"sr_requests.service_code, ")+
				new PBString(@"sr_requests.request_code, ")+
				new PBString(@"sr_requests.function_code, ")+
				new PBString(@"sr_requests.responsible_code, ")+
				new PBString(@"sr_requests.request_time, ")+
				new PBString(@"sr_requests.booked_time, ")+
				new PBString(@"sr_requests.status_time, ")+
				new PBString(@"sr_requests.status_code, ")+
				new PBString(@"sr_requests.priority_code, ")+
				new PBString(@"sr_requests.finalised_ind, ")+
				new PBString(@"sr_requests.count_only, ")+
				new PBString(@"sr_requests.in_time_ind, ")+
				new PBString(@"sr_requests.escalated_ind, ")+
				new PBString(@"sr_requests.div_code, ")+
				new PBString(@"sr_requests.dep_code, ")+
				new PBString(@"sr_requests.provider_no ")+
				new PBString(@"FROM sr_requests, ")+
				new PBString(@"sr_req_names, ")+
				new PBString(@"sr_new_name ")+
				new PBString(@"WHERE ( sr_req_names.name_id = sr_new_name.name_id ) and ")+
				new PBString(@"( sr_requests.request_id = sr_req_names.request_id ) ");
				// Sorts by surname and then given names, both descending.
				sl_order=new PBString(@"order by sr_new_name.surname desc, sr_new_name.given_names desc ");
				// The filter clauses and the order clause are appended together, and only when at
				// least one filter was given; with no filters the statement runs with just the
				// join conditions and no order clause.
				if ((bool)((sl_where!=new PBString("")))) 
				{
					l_sql_stmt+=sl_where+sl_order;
				}
				if ((bool)((l_sql_stmt!=new PBString("")))) 
				{
					// The cursor is bound to sqlsa, the dynamic staging area that the next line
					// prepares the statement into.
					lds_a=new DBCursor("__DBVARPrefix_mycursor",c__traveller.GetCurrentApplication().sqlsa);
					// Prepares the built SQL text against ltr_search. This must happen before
					// OpenDynamically, which executes whatever statement sqlsa currently holds.
					PBSQL.Prepare(base.rtthis,c__traveller.GetCurrentApplication().sqlsa,l_sql_stmt.Value,ltr_search);
					if (lds_a==null)
					{
						lds_a=new DBCursor("__DBVARPrefix_mycursor",c__traveller.GetCurrentApplication().sqlsa);
					}
					// Opens the cursor with no input parameters, because every filter value has
					// already been written into the SQL text.
					PBSQL.OpenDynamically3(base.rtthis,lds_a,new DBStatement("__DBVARPrefix_mycursor"),null);
					IPBValue[] ref_PBVals;  
					do 
					{
						// A fresh 27-slot array is built for every fetch and seeded with the
						// current locals; after the fetch the slots are read back into those same
						// locals.
						ref_PBVals = new IPBValue[27];
						ref_PBVals[0]=sl_surname;
						ref_PBVals[1]=sl_given_name;
						ref_PBVals[2]=l_pref_title;
						ref_PBVals[3]=l_phone_no;
						ref_PBVals[4]=l_work_no;
						ref_PBVals[5]=l_mobile_no;
						ref_PBVals[6]=l_email;
						ref_PBVals[7]=l_company;
						ref_PBVals[8]=l_name_type;
						ref_PBVals[9]=name_id1;
						ref_PBVals[10]=request_id;
						ref_PBVals[11]=l_service_code;
						ref_PBVals[12]=l_request_code;
						ref_PBVals[13]=l_function_code;
						ref_PBVals[14]=l_responsible_code;
						ref_PBVals[15]=ldt_request;
						ref_PBVals[16]=ldt_due;
						ref_PBVals[17]=ldt_status;
						ref_PBVals[18]=l_status;
						ref_PBVals[19]=l_priority;
						ref_PBVals[20]=l_finalised_ind;
						ref_PBVals[21]=l_count_only;
						ref_PBVals[22]=l_in_time_ind;
						ref_PBVals[23]=l_escalated_ind;
						ref_PBVals[24]=l_division_code;
						ref_PBVals[25]=l_department_code;
						ref_PBVals[26]=l_provider_no;
						// Fetches the next row. Each DBOutputVarInfo and each PBDataType entry
						// matches one selected column by position: slots 9 and 10 (name_id and
						// request_id) are Long, slots 15 to 17 (request, booked and status times)
						// are DateTime, and all the others are String. Reordering the SELECT
						// without these arrays would put values into the wrong variables.
						PBSQL.Fetch(base.rtthis,lds_a,new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.DateTime,PBDataType.DateTime,PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},ref_PBVals);
						// The fetched values are copied back from the slot array in the same
						// positional order. Their types must match the PBDataType array, or these
						// casts fail.
						sl_surname=(PBString) ref_PBVals[0];
						sl_given_name=(PBString) ref_PBVals[1];
						l_pref_title=(PBString) ref_PBVals[2];
						l_phone_no=(PBString) ref_PBVals[3];
						l_work_no=(PBString) ref_PBVals[4];
						l_mobile_no=(PBString) ref_PBVals[5];
						l_email=(PBString) ref_PBVals[6];
						l_company=(PBString) ref_PBVals[7];
						l_name_type=(PBString) ref_PBVals[8];
						name_id1=(PBLong) ref_PBVals[9];
						// From here on request_id holds the fetched row's id, and the search
						// filter value is no longer needed.
						request_id=(PBLong) ref_PBVals[10];
						l_service_code=(PBString) ref_PBVals[11];
						l_request_code=(PBString) ref_PBVals[12];
						l_function_code=(PBString) ref_PBVals[13];
						l_responsible_code=(PBString) ref_PBVals[14];
						ldt_request=(PBDateTime) ref_PBVals[15];
						ldt_due=(PBDateTime) ref_PBVals[16];
						ldt_status=(PBDateTime) ref_PBVals[17];
						l_status=(PBString) ref_PBVals[18];
						l_priority=(PBString) ref_PBVals[19];
						l_finalised_ind=(PBString) ref_PBVals[20];
						l_count_only=(PBString) ref_PBVals[21];
						l_in_time_ind=(PBString) ref_PBVals[22];
						l_escalated_ind=(PBString) ref_PBVals[23];
						l_division_code=(PBString) ref_PBVals[24];
						l_department_code=(PBString) ref_PBVals[25];
						l_provider_no=(PBString) ref_PBVals[26];
						// SQLCode 0 means a row was fetched. Any other code, such as end of data
						// or an error, skips adding the row and also ends the loop in the while
						// condition below.
						if ((bool)((ltr_search.SQLCode==(PBLong)new PBInt(0))))
						{
							// The counter is incremented before use, so starting from its default
							// the first row goes to element 1. Every assignment below goes through
							// Extend(l_ord), which makes all fields of this row land in the same
							// element.
							l_ord++;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).name_id=name_id1;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).surname=sl_surname;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).given_name=sl_given_name;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).pref_title=l_pref_title;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).phone_no=l_phone_no;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).work_no=l_work_no;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).mobile_no=l_mobile_no;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).email=l_email;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).company=l_company;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).request_id=request_id;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).request_date=PBSystemFunctions.Date(ldt_request);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).request_time=PBSystemFunctions.Time(ldt_request);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).due_date=PBSystemFunctions.Date(ldt_due);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).due_time=PBSystemFunctions.Time(ldt_due);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).status_date=PBSystemFunctions.Date(ldt_status);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).status_time=PBSystemFunctions.Time(ldt_status);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).finalised=l_finalised_ind;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).count_only=l_count_only;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).escalated=l_escalated_ind;
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).intime=l_in_time_ind;
							// The service and request descriptions are looked up for every row,
							// with the request lookup keyed by service and request code together.
							// The later lookups run only when their code is present; otherwise
							// that element's description field is left unassigned.
							l_service_name=c__f_rs_get_service_type.f_rs_get_service_type(l_service_code);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).service_name=l_service_name;
							l_request_desc=c__f_rs_get_request_type.f_rs_get_request_type(l_service_code,l_request_code);
							((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).request_name=l_request_desc;
							// The function description needs all three codes (service, request and
							// function), and it is fetched only when a function code exists.
							if ((bool)(!(PBSystemFunctions.IsNull(l_function_code) || l_function_code==new PBString("")))) 
							{
								l_function_desc=c__f_rs_get_function_type.f_rs_get_function_type(l_service_code,l_request_code,l_function_code);
								((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).function_name=l_function_desc;
							}
							if ((bool)(!(PBSystemFunctions.IsNull(l_responsible_code) || l_responsible_code==new PBString("")))) 
							{
								l_officer=c__f_rs_get_officer_name.f_rs_get_officer_name(l_responsible_code);
								((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).officer_name=l_officer;
							}
							// Each coded value is described through c__f_rs_get_code_desc using
							// s_code_no and s_key1 on st_rs_code_ret. That one structure is reused
							// for every lookup, and each branch overwrites its code number and key
							// before the call.
							if ((bool)(!(PBSystemFunctions.IsNull(l_status) || l_status==new PBString("")))) 
							{
								// The status lookup uses code number 31 with the row's raw status
								// code as the key.
								st_rs_code_ret.s_code_no=new PBInt(31);
								st_rs_code_ret.s_key1=l_status;
								sl_status=c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
								((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).status_name=sl_status;
							}
							if ((bool)(!(PBSystemFunctions.IsNull(l_priority) || l_priority==new PBString("")))) 
							{
								// The priority lookup uses code number 23 with the row's priority
								// code.
								st_rs_code_ret.s_code_no=new PBInt(23);
								st_rs_code_ret.s_key1=l_priority;
								sl_priority=c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
								((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).priority=sl_priority;
							}
							if ((bool)(!(PBSystemFunctions.IsNull(l_provider_no) || l_provider_no==new PBString("")))) 
							{
								// The provider lookup uses code number 1 with the row's provider
								// number.
								st_rs_code_ret.s_code_no=new PBInt(1);
								st_rs_code_ret.s_key1=l_provider_no;
								sl_provider=c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
								((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).provider_name=sl_provider;
							}
							if ((bool)(!(PBSystemFunctions.IsNull(l_division_code) || l_division_code==new PBString("")))) 
							{
								// The division lookup uses code number 16 with the row's division
								// code.
								st_rs_code_ret.s_code_no=new PBInt(16);
								st_rs_code_ret.s_key1=l_division_code;
								sl_division=c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
								((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).division_name=sl_division;
							}
							if ((bool)(!(PBSystemFunctions.IsNull(l_department_code) || l_department_code==new PBString("")))) 
							{
								// The department lookup uses code number 17 with a two-part key.
								// This branch is the only place s_key2 is written, so the value
								// remains on the shared structure for later calls.
								st_rs_code_ret.s_code_no=new PBInt(17);
								// The department is keyed by the row's division code in s_key1 and
								// its department code in s_key2, so the same department code can
								// resolve differently under different divisions.
								st_rs_code_ret.s_key1=l_division_code;
								st_rs_code_ret.s_key2=l_department_code;
								sl_department=c__f_rs_get_code_desc.f_rs_get_code_desc(st_rs_code_ret);
								((c__name_list_details) ((PBArray) lst_name_list.name_list_dets)[lst_name_list.name_list_dets.Extend((int) l_ord)]).department_name=sl_department;
							}
						}
					} while ((bool)((ltr_search.SQLCode==(PBLong)new PBInt(0))));
					// Closing the cursor releases it; this runs only after the fetch loop has
					// stopped on a non-zero SQLCode.
					PBSQL.Close(base.rtthis,lds_a);
				}
				// Pos returns 0 when the login message does not contain "database".
				l_row_no=PBSystemFunctions.Pos(ws_message,new PBString("database"));
				if ((bool)((l_row_no==(PBLong)new PBInt(0)))) 
				{
					// The application's sqlca is disconnected only when the login message does not
					// mention "database".
					PBSQL.Stop(base.rtthis,c__traveller.GetCurrentApplication().sqlca);
				}
				// The search transaction is always disconnected once the query work is done,
				// whether or not any rows were fetched.
				PBSQL.Stop(base.rtthis,ltr_search);
			}
			// On a failed login the returned list holds just the login status and message. On
			// success it holds the fetched rows in name_list_dets, in cursor order.
			return lst_name_list;
		}

		/// <summary>
		/// Makes a value usable inside a single-quoted SQL literal in the filter clauses.
		/// </summary>
		private static PBString sql_quote_escape(PBString as_value)
		{
			// Doubles every single quote; for example, it's becomes it''s. The string is otherwise
			// left as it is.
			return new PBString(as_value.Value.Replace("'", "''"));
		}

		#endregion

	}
