/*
 * Produces an organisation report as a web service call. It first checks the caller with
 * f_check_login and, if that fails, returns the login status and message at once. Otherwise it
 * sets up and starts a second transaction from the application's sqlca settings and turns "ALL"
 * filters into empty strings. It then runs the rpt_organisation_report procedure on sqlca and
 * fetches rows until SQLCode is no longer 0. The first fetched row sets the report's grand totals,
 * and every later row adds one detail entry. Finally it stops sqlca unless the login message
 * mentions "database", and it always stops the second transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	[PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
	public partial class c__ws_merit_request : PBNonVisualObject {
		#region "Functions"
		[PBFunction("ws_rpt_organisation", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__rpt_organisation_list ws_rpt_organisation(PBString user_id, PBString password, PBDate start_date, PBDate end_date, PBString report_type, PBString count_only, PBString division_name, PBString department_name, PBString officer_code, PBString service_name, PBString request_name, PBString function_name) {
			// Create Temp Variables
			PBLong ll_rtn=PBLong.DefaultValue;
			PBLong ll_total_div=PBLong.DefaultValue;
			PBLong ll_total_refer=PBLong.DefaultValue;
			PBLong ll_total_count=PBLong.DefaultValue;
			PBLong ll_total_open=PBLong.DefaultValue;
			PBLong ll_total_closed=PBLong.DefaultValue;
			PBLong ll_total_intimeopen=PBLong.DefaultValue;
			PBLong ll_total_intimeclosed=PBLong.DefaultValue;
			PBLong ll_total_outtimeopen=PBLong.DefaultValue;
			PBLong ll_total_outtimeclosed=PBLong.DefaultValue;
			PBLong ll_total_escalated=PBLong.DefaultValue;
			PBLong ll_rprows=PBLong.DefaultValue;
			PBLong ll_pos=PBLong.DefaultValue;
			PBInt li_rtn=PBInt.DefaultValue;
			PBString ls_division=PBString.DefaultValue;
			PBString ls_department=PBString.DefaultValue;
			PBString ls_name=PBString.DefaultValue;
			PBString ls_report_message=PBString.DefaultValue;
			PBString ls_service=PBString.DefaultValue;
			PBString ls_request=PBString.DefaultValue;
			PBString ls_function=PBString.DefaultValue;
			PBString ls_parm1=PBString.DefaultValue;
			PBString ls_officer=PBString.DefaultValue;
			PBBoolean lb_validated=PBBoolean.DefaultValue;
			PBDateTime ldt_start=PBDateTime.DefaultValue;
			PBDateTime ldt_end=PBDateTime.DefaultValue;
			// Create Variables
			c__login_result automatic_login_result = (c__login_result)CreateInstance(typeof(c__login_result));
			// Created before the login check so that the failure path has an object to carry
			// ws_status and ws_message back to the caller.
			c__rpt_organisation_list report_detail = (c__rpt_organisation_list)CreateInstance(typeof(c__rpt_organisation_list));
			PBTransaction trans = null;
			DBProc organisation_report_cur = null;
			
			// GENERATED: Assignment from function invocation.
			automatic_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			
			// The login result supplies the validation flag, status and message. The message is
			// used again at the end to decide whether sqlca is stopped.
			lb_validated = automatic_login_result.validated;
			ll_rtn = automatic_login_result.ws_status;
			ls_report_message = automatic_login_result.ws_message;
			
			// The early return comes before trans is created or started, so this path has no
			// connection to stop.
			if ((bool)(lb_validated == (PBBoolean)false)) {
				// Set Message Strings
				report_detail.ws_message = ls_report_message;
				report_detail.ws_status = ll_rtn;
				return report_detail;
			}
			
			// The new transaction copies four connection settings from the application's sqlca. It
			// is started and stopped here, but the procedure and fetches below run on sqlca.
			trans = (PBTransaction)CreateInstance(typeof(PBTransaction));
			
			trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			
			PBSQL.Start(PBSession.CurrentSession.rtthis, trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			
			ldt_start = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String(start_date, "yyyy-mm-dd")));
			ldt_end = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.String(end_date, "yyyy-mm-dd")));
			
			// The filters use the keyword ALL, compared in upper case, so "all" and "All" also
			// match. Each matching value is reset to an empty string before it is passed to the
			// procedure.
			if ((bool)(PBSystemFunctions.Upper(report_type) == (PBString)"ALL")) {
				// Reset Parameters
				report_type = (PBString)"";
			}
			
			if ((bool)(PBSystemFunctions.Upper(division_name) == (PBString)"ALL")) {
				// Reset Parameters
				division_name = (PBString)"";
			}
			
			if ((bool)(PBSystemFunctions.Upper(department_name) == (PBString)"ALL")) {
				// Reset Parameters
				department_name = (PBString)"";
			}
			
			if ((bool)(PBSystemFunctions.Upper(service_name) == (PBString)"ALL")) {
				// Reset Parameters
				service_name = (PBString)"";
			}
			
			if ((bool)(PBSystemFunctions.Upper(request_name) == (PBString)"ALL")) {
				// Reset Parameters
				request_name = (PBString)"";
			}
			
			if ((bool)(PBSystemFunctions.Upper(function_name) == (PBString)"ALL")) {
				// Reset Parameters
				function_name = (PBString)"";
			}
			
			if ((bool)(PBSystemFunctions.Upper(officer_code) == (PBString)"ALL")) {
				// Reset Parameters
				officer_code = (PBString)"";
			}
			
			// count_only uses a different keyword. Only "A" (either case) is cleared, and "ALL" is
			// passed through unchanged.
			if ((bool)(PBSystemFunctions.Upper(count_only) == (PBString)"A")) {
				// Reset Parameters
				count_only = (PBString)"";
			}
			
			// The procedure text is split into eleven fragments around ten bound values, which
			// fill the gaps in array order. That order is not the order of the method's
			// parameters: count_only comes before division_name, and officer_code before
			// service_name. Both arrays must change together if the procedure signature changes.
			organisation_report_cur = new DBProc(@"__DBVARPrefix_rptorganisation", new string[] {
						@"execute  rpt_organisation_report (", 
						@",", 
						@",", 
						@",", 
						@",", 
						@",", 
						@",", 
						@",", 
						@",", 
						@",", 
						@")"}, new IPBValue[] {
						start_date, 
						end_date, 
						report_type, 
						count_only, 
						division_name, 
						department_name, 
						officer_code, 
						service_name, 
						request_name, 
						function_name}, c__traveller.GetCurrentApplication().sqlca);
			
			if (organisation_report_cur == null) {
				// Create DBProc
				organisation_report_cur = new DBProc(@"__DBVARPrefix_rptorganisation", new string[] {
							@"execute  rpt_organisation_report (", 
							@",", 
							@",", 
							@",", 
							@",", 
							@",", 
							@",", 
							@",", 
							@",", 
							@",", 
							@")"}, new IPBValue[] {
							start_date, 
							end_date, 
							report_type, 
							count_only, 
							division_name, 
							department_name, 
							officer_code, 
							service_name, 
							request_name, 
							function_name}, c__traveller.GetCurrentApplication().sqlca);
			}
			
			// The procedure is bound to sqlca, so its result code is read from sqlca.SQLCode.
			PBSQL.Execute(PBSession.CurrentSession.rtthis, organisation_report_cur);
			
			li_rtn = (PBInt)c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			// Rows are fetched only when the execute returned 0. Any other code skips the loop,
			// and the caller gets an empty report with no grand totals or details.
			if ((bool)(li_rtn == (PBInt)0)) {
				// Repeat Until
				do {
					// The values array, the output-info array and the type array each hold 18
					// entries. They must stay aligned by position with the procedure's result
					// columns: three strings, ten longs, then five strings.
					IPBValue[] fetchValues1 = new IPBValue[] {
								ls_division, 
								ls_department, 
								ls_name, 
								ll_total_div, 
								ll_total_refer, 
								ll_total_count, 
								ll_total_open, 
								ll_total_closed, 
								ll_total_intimeopen, 
								ll_total_intimeclosed, 
								ll_total_outtimeopen, 
								ll_total_outtimeclosed, 
								ll_total_escalated, 
								ls_parm1, 
								ls_service, 
								ls_request, 
								ls_function, 
								ls_officer};
					
					DBStatement fetchStatement1 = new DBStatement(new DBOutputVarInfo[] {
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false), 
								new DBOutputVarInfo(false)}, DBFetchDirection.Next);
					
					PBDataType[] receiveDataTypes1 = new PBDataType[] {
								 PBDataType.String, 
								 PBDataType.String, 
								 PBDataType.String, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.Long, 
								 PBDataType.String, 
								 PBDataType.String, 
								 PBDataType.String, 
								 PBDataType.String, 
								 PBDataType.String};
					
					// After the fetch, the results are read back by index from fetchValues1 into
					// the locals. Index 3 is the division total and 12 is the escalated total.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, organisation_report_cur, fetchStatement1, receiveDataTypes1, fetchValues1);
					
					ls_division = (PBString)fetchValues1[0];
					ls_department = (PBString)fetchValues1[1];
					ls_name = (PBString)fetchValues1[2];
					ll_total_div = (PBLong)fetchValues1[3];
					ll_total_refer = (PBLong)fetchValues1[4];
					ll_total_count = (PBLong)fetchValues1[5];
					ll_total_open = (PBLong)fetchValues1[6];
					ll_total_closed = (PBLong)fetchValues1[7];
					ll_total_intimeopen = (PBLong)fetchValues1[8];
					ll_total_intimeclosed = (PBLong)fetchValues1[9];
					ll_total_outtimeopen = (PBLong)fetchValues1[10];
					ll_total_outtimeclosed = (PBLong)fetchValues1[11];
					ll_total_escalated = (PBLong)fetchValues1[12];
					ls_parm1 = (PBString)fetchValues1[13];
					ls_service = (PBString)fetchValues1[14];
					ls_request = (PBString)fetchValues1[15];
					ls_function = (PBString)fetchValues1[16];
					ls_officer = (PBString)fetchValues1[17];
					
					// Only a successful fetch counts as a row. When the last fetch sets SQLCode to
					// a non-zero value, the row is neither counted nor stored, and the do-while
					// condition then ends the loop.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
						ll_rprows = (ll_rprows + (PBLong)1);
						
						// The first row carries the grand totals. It is never added to the detail
						// array.
						if ((bool)(ll_rprows == (PBLong)1)) {
							// Grand totals are copied only when the division total on that row is
							// above 0. Otherwise they keep their defaults.
							if ((bool)(ll_total_div > (PBLong)0)) {
								// Report Set Parameters
								report_detail.grand_total_division = ll_total_div;
								report_detail.grand_total_refer = ll_total_refer;
								report_detail.grand_total_count = ll_total_count;
								report_detail.grand_total_open = ll_total_open;
								report_detail.grand_total_closed = ll_total_closed;
								report_detail.grand_total_intimeopen = ll_total_intimeopen;
								report_detail.grand_total_intimeclosed = ll_total_intimeclosed;
								report_detail.grand_total_outtimeopen = ll_total_outtimeopen;
								report_detail.grand_total_outtimeclosed = ll_total_outtimeclosed;
								report_detail.grand_total_escalated = ll_total_escalated;
							}
						} else {
							// Assignment without function invocation.
							ll_pos = (ll_pos + (PBLong)1);
							
							// Report Set Parameters
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).division_name = ls_division;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).department_name = ls_department;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).service_name = ls_service;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).request_name = ls_request;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).function_name = ls_function;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).officer_name = ls_officer;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_div_dep = ll_total_div;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_refer = ll_total_refer;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_count = ll_total_count;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_open = ll_total_open;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_closed = ll_total_closed;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_intimeopen = ll_total_intimeopen;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_intimeclosed = ll_total_intimeclosed;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_outtimeopen = ll_total_outtimeopen;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_outtimeclosed = ll_total_outtimeclosed;
							((c__rpt_organisation_details)((PBArray)report_detail.rpt_organisation_dets)[report_detail.rpt_organisation_dets.Extend((int)ll_pos)]).total_escalated = ll_total_escalated;
						}
					}
				} while (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0));
			}
			
			// Pos returns 0 when "database" does not appear in the login message. Only then is
			// sqlca stopped, so sqlca stays open whenever the message contains that word.
			ll_rtn = PBSystemFunctions.Pos(ls_report_message, (PBString)"database");
			
			if ((bool)(ll_rtn == (PBLong)0)) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The second transaction is stopped on every path that reaches this point, whether or
			// not the procedure or any fetch succeeded.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, trans);
			
			// On this path the report's ws_status and ws_message are not assigned here, so the
			// caller receives whatever defaults the report object holds for them.
			return report_detail;
		}
		
		#endregion
	}
