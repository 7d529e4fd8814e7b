/*
 * Recategorises an existing service request: it reads the request's stored row, works out a new
 * responsible officer, division, department, provider, status, booked due date and in-time flag,
 * and writes them with the new service, request and function codes in one update that is then
 * committed or rolled back. Only after a successful commit does it write audit entries comparing
 * old and new code descriptions, due date and in-time flag, refresh request statistics through
 * c__u_rs_nvo_req_process and add comments. Each user-defined field of the request is then turned
 * into a comment, and all of the request's sr_req_udf rows are deleted. An event entry, an
 * optional request profile and an optional officer notification follow, and the method returns 0.
 * It returns -1 only when the main update fails.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__oblelix : PBNonVisualObject {

	/// <summary>
	/// Returns -1 only when the sr_requests update fails. Once that update is committed, later
	/// lookups, deletes, comments and notifications do not change the result of 0.
	/// </summary>
	[PBFunction("of_update_request", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt of_update_request(PBLong a_request_id, PBString new_service_code, PBString new_request_code, PBString new_function_code, PBString officer_code, PBString comment_text, PBString notify_officer)
	{
		
		// Holds the SQLCode after several statements, but only its value after the main update
		// decides the outcome.
		PBLong ll_updates = PBLong.DefaultValue;
		// ultb_udf1, ultb_type, ultb_udf2 and ultb_data are parallel arrays. Index n holds the
		// order_no, udf_level, udf_no and data_value of the nth fetched sr_req_udf row.
		PBUnboundedLongArray ultb_udf1 = new PBUnboundedLongArray();
		PBUnboundedLongArray ultb_udf2 = new PBUnboundedLongArray();
		PBLong ll_order = PBLong.DefaultValue;
		PBLong ll_udf_no = PBLong.DefaultValue;
		PBLong ll_rec_cnt = PBLong.DefaultValue;
		PBString ls_work_box_action = PBString.DefaultValue;
		PBString ls_old_div = PBString.DefaultValue;
		PBString ls_old_dep = PBString.DefaultValue;
		PBString ls_div = PBString.DefaultValue;
		PBString ls_dep = PBString.DefaultValue;
		PBString ls_prov = PBString.DefaultValue;
		PBString ls_req_status = PBString.DefaultValue;
		PBString ls_subarea = PBString.DefaultValue;
		PBString ls_profile = PBString.DefaultValue;
		PBString ls_officer_code = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_provider_no = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBUnboundedStringArray ultb_type = new PBUnboundedStringArray();
		PBUnboundedStringArray ultb_data = new PBUnboundedStringArray();
		PBString ls_u_type = PBString.DefaultValue;
		PBString ls_u_data = PBString.DefaultValue;
		PBString ls_udf_name = PBString.DefaultValue;
		PBString ls_nice_lognme = PBString.DefaultValue;
		PBString ls_givennames = PBString.DefaultValue;
		PBString ls_priority = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_area = PBString.DefaultValue;
		PBString ls_provider = PBString.DefaultValue;
		PBString ls_in_time = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_in_time_ind = PBString.DefaultValue;
		PBString ls_action_type = PBString.DefaultValue;
		PBString ls_func_desc = PBString.DefaultValue;
		PBString ls_search_code = PBString.DefaultValue;
		PBString ls_request_id = PBString.DefaultValue;
		PBString ls_old_value = PBString.DefaultValue;
		PBString ls_new_value = PBString.DefaultValue;
		PBString ls_field = PBString.DefaultValue;
		PBString ls_update_by = PBString.DefaultValue;
		PBString ls_type_desc = PBString.DefaultValue;
		PBString ls_action_desc = PBString.DefaultValue;
		PBString ls_area_desc = PBString.DefaultValue;
		PBString ls_owner_desc = PBString.DefaultValue;
		PBString ls_new_request_desc = PBString.DefaultValue;
		PBString ls_dest_desc = PBString.DefaultValue;
		PBString ls_sname = PBString.DefaultValue;
		PBDate ld_check_date = PBDate.DefaultValue;
		PBDateTime ldt_book_date = PBDateTime.DefaultValue;
		PBDateTime ldt_status_date = PBDateTime.DefaultValue;
		PBDateTime ldt_status_time = PBDateTime.DefaultValue;
		PBDateTime ldt_trans_date = PBDateTime.DefaultValue;
		PBDateTime ldt_sle_date = PBDateTime.DefaultValue;
		PBDateTime ldt_due_date_next = PBDateTime.DefaultValue;
		PBDateTime ldt_due_date = PBDateTime.DefaultValue;
		// lb_workorder is never assigned, so the profile always receives its default value.
		PBBoolean lb_workorder = PBBoolean.DefaultValue;
		// These structures are created through the current session, so their fields start at
		// defaults. Each one is filled in before it is passed to a helper.
		c__st_rs_action lst_rs_action = (c__st_rs_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_action));
		c__st_rs_event_ret lstr_rs_event_ret = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
		c__st_rs_code_ret lstr_lookup_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		c__st_rs_book_dt lstr_book_date = (c__st_rs_book_dt)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_book_dt));
		// Created at 118, before the stored row is read. It is used for statistics on both sides
		// of the update and for the request profile.
		c__u_rs_nvo_req_process nvo_req_process = null;
		DBCursor lcur_udf = null;
		
		//***********************************************************
		//*
		//* Object       :  oblelix
		//* Event        :  of_update_request
		//* Description  :  Updates and existing multiple Service Request
		//*
		//* Arguments    :   (value) PBLong   a_request_id						The Request no.
		//* 				(value) PBString aString	new_service_code	The Request Service Code
		//* 				(value) PBString aString	new_request_code	The Request Request Code
		//* 				(value) PBString aString	new_function_code	The Request Function Code
		//* 				(value) PBString aString	officer_code		The Officer entering the Request
		//* 				(value) PBString aString	comment_text		Comment from Officer for the External Process to use
		//* 				(value) PBString aString	notify_officer		Should be 'Y' or 'N', 'Y' used by Middleware
		//*
		//* Returns      : Integer
		//*                0 = all OK
		//*               -1 = request update failed
		//*
		//***********************************************************
		
		ld_check_date = Sybase.PowerBuilder.PBSystemFunctions.Today();
		// Today's date at midnight. It is stored as status_date and later passed as the profile's
		// assign date.
		ldt_trans_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime((PBAny)ld_check_date);
		// Today's date with the current time. It is stored as status_time, passed to
		// f_rs_book_date as the reference time, and used as the profile's assign time.
		ldt_sle_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
		// Fixed action type, function description and search code shared by every audit entry
		// written below.
		ls_action_type = new PBString("REQUEST");
		ls_func_desc = new PBString("DETAIL");
		ls_search_code = new PBString("M");
		// Text form of the request number, used as the key of each audit entry.
		ls_request_id = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)a_request_id);
		//* **************************
		//* Check Officer_code
		//* **************************
		IPBValue[] tempArg0 = new IPBValue[1];
		// Output slot for the user_id of officer_code. The Select fills the array, and the value
		// is then copied back into ls_update_by.
		tempArg0[0] = ls_update_by;
		DBStatement tempArg2 = new DBStatement(new string[] {"select user_id "
			+ "    from sr_responsible "
			+ "   where responsible_code = ", " "}, new IPBValue[] {officer_code});
		DBStatement tempArg3 = new DBStatement(tempArg2, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
		Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg3, new IPBValue[] {officer_code}, tempArg0, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_update_by = (PBString)tempArg0[0];
		nvo_req_process = (c__u_rs_nvo_req_process)base.CreateInstance(typeof(c__u_rs_nvo_req_process));
		//*************************************************
		//* get current data for the request to be updated
		//*************************************************
		IPBValue[] tempArg4 = new IPBValue[16];
		// The 16 output slots follow the column order of the SELECT and of the PBDataType list.
		// Changing one without the others shifts values into the wrong variables. booked_time
		// lands in ldt_due_date and becomes the fallback due date.
		tempArg4[0] = ldt_status_date;
		tempArg4[1] = ldt_status_time;
		tempArg4[2] = ls_old_div;
		tempArg4[3] = ls_old_dep;
		tempArg4[4] = ls_area;
		tempArg4[5] = ls_subarea;
		tempArg4[6] = ls_officer_code;
		tempArg4[7] = ls_provider;
		tempArg4[8] = ls_req_status;
		tempArg4[9] = ls_priority;
		tempArg4[10] = ls_received_by;
		tempArg4[11] = ldt_due_date;
		tempArg4[12] = ls_service_code;
		tempArg4[13] = ls_request_code;
		tempArg4[14] = ls_function_code;
		tempArg4[15] = ls_in_time_ind;
		DBStatement tempArg6 = new DBStatement(new string[] {"select status_date,status_time,div_code,dep_code,area_code,subarea_code,responsible_code,provider_no,status_code,priority_code,received_by,booked_time,"
			+ "   service_code,request_code,function_code,in_time_ind "
			+ "    from sr_requests "
			+ "   where request_id = ", " "}, new IPBValue[] {a_request_id});
		DBStatement tempArg7 = new DBStatement(tempArg6, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
			new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
		Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg7, new IPBValue[] {a_request_id}, tempArg4, new PBDataType[] {PBDataType.DateTime, PBDataType.DateTime, PBDataType.String,
			PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
			PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ldt_status_date = (PBDateTime)tempArg4[0];
		ldt_status_time = (PBDateTime)tempArg4[1];
		ls_old_div = (PBString)tempArg4[2];
		ls_old_dep = (PBString)tempArg4[3];
		ls_area = (PBString)tempArg4[4];
		ls_subarea = (PBString)tempArg4[5];
		ls_officer_code = (PBString)tempArg4[6];
		ls_provider = (PBString)tempArg4[7];
		ls_req_status = (PBString)tempArg4[8];
		ls_priority = (PBString)tempArg4[9];
		ls_received_by = (PBString)tempArg4[10];
		ldt_due_date = (PBDateTime)tempArg4[11];
		ls_service_code = (PBString)tempArg4[12];
		ls_request_code = (PBString)tempArg4[13];
		ls_function_code = (PBString)tempArg4[14];
		ls_in_time_ind = (PBString)tempArg4[15];
		
		ll_updates = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		// Called while the request still has its old codes in the database. uf_stats_req_new is
		// called with the same id only after the update commits.
		nvo_req_process.uf_stats_req_rem(a_request_id);
		ls_responsible_code = ls_received_by;
		// Seeded with received_by, then replaced by the result of of_set_responsible, which is
		// given the new codes plus the stored area, subarea and provider.
		ls_responsible_code = of_set_responsible(ls_responsible_code, new_service_code, new_request_code, new_function_code, ls_area, ls_subarea, ls_provider);
		// Uses the stored priority when ls_priority_code is null or empty, so the update writes a
		// priority either way.
		if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_priority_code) | ls_priority_code == new PBString("")))
			ls_priority_code = ls_priority;
		IPBValue[] tempArg8 = new IPBValue[2];
		tempArg8[0] = ls_div;
		tempArg8[1] = ls_dep;
		// The division and department of the chosen responsible code become the request's div_code
		// and dep_code. The stored values in ls_old_div and ls_old_dep are not written back.
		DBStatement tempArg10 = new DBStatement(new string[] {"select div_code,dep_code "
			+ "    from sr_responsible"
			+ "    Where responsible_code = ", " "}, new IPBValue[] {ls_responsible_code});
		DBStatement tempArg11 = new DBStatement(tempArg10, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
		Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg11, new IPBValue[] {ls_responsible_code}, tempArg8, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_div = (PBString)tempArg8[0];
		ls_dep = (PBString)tempArg8[1];
		ls_provider_no = ls_provider;
		// If Provider Provided Get 'sr_parameters' default if not... 20-04-04
		if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_provider_no) | ls_provider_no == new PBString("")))
		{
			// Reads default_prov from sr_parameters with no filter. The result replaces the empty
			// provider only for the update; the profile further down still receives ls_provider.
			IPBValue[] tempArg12 = new IPBValue[1];
			tempArg12[0] = ls_prov;
			DBStatement tempArg14 = new DBStatement(new string[] {"select default_prov "
				+ "    from sr_parameters "}, null);
			DBStatement tempArg15 = new DBStatement(tempArg14, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
			Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg15, null, tempArg12, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_prov = (PBString)tempArg12[0];
			ls_provider_no = ls_prov;
		}
		// Status
		if((bool)(ls_req_status == new PBString("SUSPENDED")))
			ls_status = new PBString("OPEN");
		else if((bool)(istr_count_only == new PBString("Y")))
			ls_status = new PBString("COMPLETED");
		else
			ls_status = new PBString("OPEN");
		//
		// Change the Potential Due Date to be the SRG Book Date  04-06-04
		// Source of Book_Date via SRG -> 'sr_rs_book_date'
		//
		lstr_book_date = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_book_date.f_rs_book_date(new_service_code, new_request_code, new_function_code, new PBString(""), ldt_sle_date));
		// s_book_dt is the candidate due date, computed from the new codes with an empty fourth
		// key and the current date-time.
		ldt_book_date = lstr_book_date.s_book_dt;
		// If books date is 1/01/1900 then the date was invalid, so use current value from above...
		if(!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ldt_book_date) | Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)Sybase.PowerBuilder.PBSystemFunctions.Date((PBAny)ldt_book_date), new PBString("dd-mm-yyyy")) == new PBString("01-01-1900")))
		{
			// A valid booked date replaces the due date. For example, a booked date two days ahead
			// at 09:00 gives a booked_date two days ahead and that same value as booked_time.
			ldt_due_date_next = ldt_book_date;
		}
		else
		{
			// A null or 01-01-1900 booked date keeps the stored booked_time. The two dates are
			// then equal, so the due date audit entry below is skipped.
			ldt_due_date_next = ldt_due_date;
		}
		// ld_check_date now holds only the date part of the new due date; it is written as
		// booked_date and decides in_time_ind. Only a date strictly after today gives 'Y', so a
		// due date tomorrow is 'Y' and a due date today is 'N'.
		ld_check_date = Sybase.PowerBuilder.PBSystemFunctions.Date((PBAny)ldt_due_date_next);
		// *************************************************************************************************
		if((bool)(ld_check_date > Sybase.PowerBuilder.PBSystemFunctions.Today()))
			ls_in_time = new PBString("Y");
		else
			ls_in_time = new PBString("N");
		// **************************************************************
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// AutoCommit was turned off just before, so this update is held until the explicit commit
		// or rollback. The 17 values bind in order to the placeholders. count_only and
		// finalised_ind come from istr_count_only and istr_finalised, and escalated_ind is always
		// reset to 'N'. status_code is COMPLETED only when the stored status is not SUSPENDED and
		// istr_count_only is 'Y'; otherwise it is OPEN.
		DBStatement tempArg16 = new DBStatement(new string[] {"update sr_requests "
			+ "   SET service_code = ", ","
			+ "   request_code = ", ","
			+ "   function_code = ", ","
			+ "   responsible_code = ", ","
			+ "   div_code = ", ","
			+ "   dep_code = ", ","
			+ "   provider_no = ", ","
			+ "   status_code = ", ","
			+ "   count_only = ", ","
			+ "   finalised_ind = ", ","
			+ "   booked_date = ", ","
			+ "   booked_time = ", ","
			+ "   in_time_ind = ", ","
			+ "   status_date = ", ","
			+ "   status_time = ", ","
			+ "   priority_code = ", ","
			+ "   escalated_ind = 'N' "
			+ "   WHERE request_id = ", " "}, new IPBValue[] {new_service_code, new_request_code, new_function_code, ls_responsible_code, ls_div, ls_dep, ls_provider_no, ls_status, istr_count_only, istr_finalised,
			ld_check_date, ldt_due_date_next, ls_in_time, ldt_trans_date, ldt_sle_date, ls_priority_code, a_request_id});
		Sybase.PowerBuilder.DB.PBSQL.Update(PBSession.CurrentSession.rtthis, tempArg16, new IPBValue[] {new_service_code, new_request_code, new_function_code, ls_responsible_code, ls_div, ls_dep, ls_provider_no, ls_status, istr_count_only, istr_finalised,
			ld_check_date, ldt_due_date_next, ls_in_time, ldt_trans_date, ldt_sle_date, ls_priority_code, a_request_id}, c__traveller.GetCurrentApplication().sqlca);
		// Any non-zero SQLCode rolls back and returns -1 before audits, comments or UDF handling
		// run.
		ll_updates = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if((bool)(ll_updates == (PBLong)(new PBInt(0))))
		{
			// The commit happens before the description lookups and audits, so nothing that fails
			// afterwards undoes the recategorisation.
			Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// lstr_lookup_code is reused. Code 3 is looked up by service, code 4 by service and
			// request, and code 5 by service, request and function. Each pair reads the stored
			// codes first, then the new ones. s_key2 and s_key3 keep their earlier values between
			// calls.
			lstr_lookup_code.s_code_no = new PBInt(3);
			lstr_lookup_code.s_key1 = ls_service_code;
			ls_type_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_lookup_code);
			lstr_lookup_code.s_code_no = new PBInt(3);
			lstr_lookup_code.s_key1 = new_service_code;
			ls_owner_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_lookup_code);
			lstr_lookup_code.s_code_no = new PBInt(4);
			lstr_lookup_code.s_key1 = ls_service_code;
			lstr_lookup_code.s_key2 = ls_request_code;
			ls_action_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_lookup_code);
			lstr_lookup_code.s_code_no = new PBInt(4);
			lstr_lookup_code.s_key1 = new_service_code;
			lstr_lookup_code.s_key2 = new_request_code;
			ls_new_request_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_lookup_code);
			// Without a stored function code the area part is empty, so the old value ends in ' |
			// '.
			if(!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("")))
			{
				lstr_lookup_code.s_code_no = new PBInt(5);
				lstr_lookup_code.s_key1 = ls_service_code;
				lstr_lookup_code.s_key2 = ls_request_code;
				lstr_lookup_code.s_key3 = ls_function_code;
				ls_area_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_lookup_code);
			}
			else
			{
				ls_area_desc = new PBString("");
			}
			// The same rule applies to the new side: an empty new function code leaves the
			// destination part blank.
			if(!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)new_function_code) | new_function_code == new PBString("")))
			{
				lstr_lookup_code.s_code_no = new PBInt(5);
				lstr_lookup_code.s_key1 = new_service_code;
				lstr_lookup_code.s_key2 = new_request_code;
				lstr_lookup_code.s_key3 = new_function_code;
				ls_dest_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_lookup_code);
			}
			else
			{
				ls_dest_desc = new PBString("");
			}
			
			ls_field = new PBString("SRF");
			// For example, stored descriptions A and B with no function give 'A | B | '. The new
			// value is built the same way from the descriptions of the new codes.
			ls_old_value = ls_type_desc + new PBString(" | ") + ls_action_desc + new PBString(" | ") + ls_area_desc;
			ls_new_value = ls_owner_desc + new PBString(" | ") + ls_new_request_desc + new PBString(" | ") + ls_dest_desc;
			
			// Each audit entry passes ls_officer_code, the request's stored responsible_code, by
			// reference, not the officer_code argument.
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer_code, ls_action_type, ls_func_desc, ls_field, ls_search_code, ls_request_id, ls_old_value, ls_new_value);
			// Written only when the due date changed. Both values are formatted as dd-mm-yyyy
			// hh:mm.
			if((bool)(ldt_due_date != ldt_due_date_next))
			{
				ls_field = new PBString("Due Date");
				ls_old_value = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ldt_due_date, new PBString("dd-mm-yyyy hh:mm"));
				ls_new_value = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)ldt_due_date_next, new PBString("dd-mm-yyyy hh:mm"));
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer_code, ls_action_type, ls_func_desc, ls_field, ls_search_code, ls_request_id, ls_old_value, ls_new_value);
			}
			// Records the in-time flag only when the computed value differs from the stored
			// in_time_ind.
			if((bool)(ls_in_time_ind != ls_in_time))
			{
				ls_field = new PBString("In Time");
				ls_old_value = ls_in_time_ind;
				ls_new_value = ls_in_time;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_officer_code, ls_action_type, ls_func_desc, ls_field, ls_search_code, ls_request_id, ls_old_value, ls_new_value);
			}
		}
		else
		{
			// Discards the held update, so sr_requests keeps its stored values.
			Sybase.PowerBuilder.DB.PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			return new PBInt(-1);
		}
		//**************************************************
		//* Update the request stats
		//**************************************************
		nvo_req_process.uf_stats_req_new(a_request_id);
		//* Comment by Officer from WEB Version
		ls_work_box_action = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)a_request_id);
		// Stored under the request number text with class R and type Recategorised, credited to
		// the officer_code argument.
		if(!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)comment_text) | comment_text == new PBString("")))
		{
			c__f_rs_set_comment.f_rs_set_comment(ls_work_box_action, new PBString("R"), new PBString("Recategorised"), comment_text, officer_code);
		}
		if((bool)(ls_req_status == new PBString("SUSPENDED")))
		{
			// A request stored as SUSPENDED gets an extra fixed comment, in line with its status
			// being reset to OPEN in the update.
			c__f_rs_set_comment.f_rs_set_comment(ls_work_box_action, new PBString("R"), new PBString("Recategorised"), new PBString("Original Request was Suspended prior to being Re-Categorised."), officer_code);
		}
		// **************************************
		//* Update UDF information
		//**************************************
		ll_rec_cnt = (PBLong)(new PBInt(0));
		
		// BEGIN Oracle DECLARE Block
		lcur_udf = new DBCursor("__DBVARPrefix_c1", new string[] {"   select order_no,udf_level,udf_no,data_value "
			+ "    from sr_req_udf "
			+ "   where request_id = ", " "}, new IPBValue[] {a_request_id}, c__traveller.GetCurrentApplication().sqlca);
		// The cursor reads every sr_req_udf row of the request. All rows are gathered into arrays
		// and the cursor is closed before any per-row lookup runs.
		Sybase.PowerBuilder.DB.PBSQL.Open(PBSession.CurrentSession.rtthis, lcur_udf);
		// END Oracle DECLARE Block
		do
		{
			// The fetch slots follow order_no, udf_level, udf_no and data_value. SQLCode 0 means a
			// row was read; any other code, end of data or an error, ends the loop without adding
			// a row.
			IPBValue[] tempArg17 = new IPBValue[4];
			tempArg17[0] = ll_order;
			tempArg17[1] = ls_u_type;
			tempArg17[2] = ll_udf_no;
			tempArg17[3] = ls_u_data;
			DBStatement tempArg19 = new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next);
			Sybase.PowerBuilder.DB.PBSQL.Fetch(PBSession.CurrentSession.rtthis, lcur_udf, tempArg19, new PBDataType[] {PBDataType.Int, PBDataType.String, PBDataType.Int, PBDataType.String}, tempArg17);
			ll_order = (PBLong)tempArg17[0];
			ls_u_type = (PBString)tempArg17[1];
			ll_udf_no = (PBLong)tempArg17[2];
			ls_u_data = (PBString)tempArg17[3];
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
			{
				// ll_rec_cnt is the 1-based index shared by all four arrays, so the nth row lands
				// at position n in each of them.
				ll_rec_cnt++;
				((PBArray)ultb_udf1)[ultb_udf1.Extend((int)ll_rec_cnt)] = ll_order;
				((PBArray)ultb_type)[ultb_type.Extend((int)ll_rec_cnt)] = ls_u_type;
				((PBArray)ultb_udf2)[ultb_udf2.Extend((int)ll_rec_cnt)] = ll_udf_no;
				((PBArray)ultb_data)[ultb_data.Extend((int)ll_rec_cnt)] = ls_u_data;
			}
		}
		while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))));
		
		// After the close, ll_rec_cnt is reused as the loop index. The upper bound of ultb_udf1
		// equals the fetched row count, so the loop does nothing when the request has no UDF rows.
		Sybase.PowerBuilder.DB.PBSQL.Close(PBSession.CurrentSession.rtthis, lcur_udf);
		ll_rec_cnt = (PBLong)(new PBInt(0));
		for(ll_rec_cnt = (PBLong)(new PBInt(1));(bool)(ll_rec_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)ultb_udf1));ll_rec_cnt++)
		{
			ls_u_type = (PBString)((PBArray)ultb_type)[ll_rec_cnt];
			ll_order = (PBLong)((PBArray)ultb_udf1)[ll_rec_cnt];
			ll_udf_no = (PBLong)((PBArray)ultb_udf2)[ll_rec_cnt];
			ls_u_data = (PBString)((PBArray)ultb_data)[ll_rec_cnt];
			// udf_level picks the match. 'S' looks up the name under *ALL* request and function
			// codes, 'R' under the stored request code with an *ALL* function code, and 'F' under
			// all three stored codes. The stored codes are used here, not the new ones.
			if((bool)(ls_u_type == new PBString("S")))
			{
				IPBValue[] tempArg20 = new IPBValue[1];
				tempArg20[0] = ls_udf_name;
				DBStatement tempArg22 = new DBStatement(new string[] {"select udf_name "
					+ "    from sr_serv_udf "
					+ "   where service_code = ", "    and request_code = '*ALL*'"
					+ "    and function_code = '*ALL*'"
					+ "    and order_no = ", "    and udf_no = ", " "}, new IPBValue[] {ls_service_code, ll_order, ll_udf_no});
				DBStatement tempArg23 = new DBStatement(tempArg22, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg23, new IPBValue[] {ls_service_code, ll_order, ll_udf_no}, tempArg20, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_udf_name = (PBString)tempArg20[0];
			}
			else if((bool)(ls_u_type == new PBString("R")))
			{
				IPBValue[] tempArg24 = new IPBValue[1];
				tempArg24[0] = ls_udf_name;
				DBStatement tempArg26 = new DBStatement(new string[] {"select udf_name "
					+ "    from sr_serv_udf "
					+ "   where service_code = ", "    and request_code = ", "    and function_code = '*ALL*'"
					+ "    and order_no = ", "    and udf_no = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ll_order, ll_udf_no});
				DBStatement tempArg27 = new DBStatement(tempArg26, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg27, new IPBValue[] {ls_service_code, ls_request_code, ll_order, ll_udf_no}, tempArg24, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_udf_name = (PBString)tempArg24[0];
			}
			else if((bool)(ls_u_type == new PBString("F")))
			{
				IPBValue[] tempArg28 = new IPBValue[1];
				tempArg28[0] = ls_udf_name;
				DBStatement tempArg30 = new DBStatement(new string[] {"select udf_name "
					+ "    from sr_serv_udf "
					+ "   where service_code = ", "    and request_code = ", "    and function_code = ", "    and order_no = ", "    and udf_no = ", " "}, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ll_order, ll_udf_no});
				DBStatement tempArg31 = new DBStatement(tempArg30, new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
				Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg31, new IPBValue[] {ls_service_code, ls_request_code, ls_function_code, ll_order, ll_udf_no}, tempArg28, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_udf_name = (PBString)tempArg28[0];
			}
			// For levels S, R and F, this SQLCode comes from the lookup just made, and a comment
			// is written only when it is 0.
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(0))))
			{
				// A null name is replaced by an empty string first. For example, name Size and
				// data 12 give 'Request UDF - Size: 12'.
				if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_udf_name))
					ls_udf_name = new PBString("");
				c__f_rs_set_comment.f_rs_set_comment(Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)a_request_id), new PBString("R"), new PBString("Recategorised"), new PBString("Request UDF - ") + ls_udf_name + new PBString(": ") + ls_u_data, officer_code);
			}
		}
		// Remove the UDF values of the request
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// Every UDF row of the request is deleted after being copied into comments. The delete is
		// committed directly, and then AutoCommit is restored to true for the rest of the method.
		DBStatement tempArg32 = new DBStatement(new string[] {"delete from sr_req_udf WHERE request_id = ", " "}, new IPBValue[] {a_request_id});
		Sybase.PowerBuilder.DB.PBSQL.Delete(PBSession.CurrentSession.rtthis, tempArg32, new IPBValue[] {a_request_id}, c__traveller.GetCurrentApplication().sqlca);
		ll_updates = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		Sybase.PowerBuilder.DB.PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		ll_updates = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		// Event entry with the officer's name
		IPBValue[] tempArg33 = new IPBValue[2];
		// The surname and given names of officer_code build the event text. Nulls become empty
		// strings, so a missing given name yields a leading space.
		tempArg33[0] = ls_sname;
		tempArg33[1] = ls_givennames;
		DBStatement tempArg35 = new DBStatement(new string[] {"select surname,given_names "
			+ "    from sr_responsible "
			+ "   where responsible_code = ", " "}, new IPBValue[] {officer_code});
		DBStatement tempArg36 = new DBStatement(tempArg35, new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
		Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, tempArg36, new IPBValue[] {officer_code}, tempArg33, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_sname = (PBString)tempArg33[0];
		ls_givennames = (PBString)tempArg33[1];
		if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_sname))
			ls_sname = new PBString("");
		if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ls_givennames))
			ls_givennames = new PBString("");
		ls_nice_lognme = ls_givennames + new PBString(" ") + ls_sname;
		// The event is keyed by the request number as a decimal, with class R and type
		// Recategorised, matching the comments written above.
		lstr_rs_event_ret.s_key_id.AssignFrom((PBDecimal)a_request_id);
		lstr_rs_event_ret.s_class = new PBString("R");
		lstr_rs_event_ret.s_type = new PBString("Recategorised");
		lstr_rs_event_ret.s_desc = new PBString("Request Recategorised by ") + ls_nice_lognme;
		lstr_rs_event_ret.s_officer = officer_code;
		c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_rs_event_ret);
		// Request profile
		if((bool)(istr_count_only != new PBString("Y")))
		{
			// Runs only when istr_count_only is not 'Y'. The profile receives the new codes but
			// the stored area, subarea, provider and responsible code, with the two transaction
			// timestamps as the assignment date and time.
			lst_rs_action.s_request_id = a_request_id;
			lst_rs_action.s_assign_date = ldt_trans_date;
			lst_rs_action.s_assign_time = ldt_sle_date;
			lst_rs_action.s_service_code = new_service_code;
			lst_rs_action.s_request_code = new_request_code;
			lst_rs_action.s_area = ls_area;
			lst_rs_action.s_subarea = ls_subarea;
			lst_rs_action.s_provider = ls_provider;
			lst_rs_action.s_officer = ls_officer_code;
			lst_rs_action.s_function = new_function_code;
			lst_rs_action.s_workorder = lb_workorder;
			lst_rs_action.s_alt_officer = new PBString("");
			ls_profile = nvo_req_process.uf_req_profile(lst_rs_action);
		}
		// Notification to Officer (used by Middleware)
		if((bool)(notify_officer == new PBString("Y")))
		{
			// Passes 0 as the second argument, then the newly chosen responsible code, the stored
			// responsible code, the comment, and 'request' as the last argument.
			of_notify_officer(a_request_id, (PBLong)(new PBInt(0)), ls_responsible_code, ls_officer_code, comment_text, new PBString("request"));
		}
		// Reached whenever the main update committed, whatever the later steps did.
		return new PBInt(0);
	}
	
}
