/*
 * Builds one parenthesised SQL condition string from a list of filter entries held in parallel
 * instance arrays. of_process_filter walks the entries in order and maps each field name to a
 * column under a table alias. It turns display names into stored codes, either from in-memory
 * name/code arrays or from single-row queries run through of_select, and escapes quotes with
 * of_sql_text. Each piece is joined to the next with the entry's and/or connector and nesting
 * text. Codes resolved for service, request, function and division are kept in locals so that
 * later entries can build dependent lookups on them. After the loop the trailing connector is cut,
 * missing closing nesting is added, and a filter that produced no clause is returned as an empty
 * string.
 */
using System;
using System.Data;
using System.ComponentModel;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_merit_view : PBNonVisualObject {
		
	#region Function "of_process_filter" of type Function
	
	/// <summary>
	/// Entry i is described by istr_fieldname[i], istr_table[i], istr_op[i], istr_value[i],
	/// istr_andor[i], istr_snest[i] and istr_enest[i]. All of them are indexed up to
	/// UpperBound(istr_fieldname), so the other arrays must be at least that long. The result is
	/// "(" plus the clauses plus ")", or "" when no entry added a clause.
	/// </summary>
	[PBFunctionAttribute("of_process_filter", Modifier = PBModifier.None, FunctionType = PBFunctionType.Function)]
	public virtual PBString of_process_filter() {
		
		// Return Type: string
		
		#region Local Variables
		
		PBLong					ll_loop = PBLong.DefaultValue;
		// Number of filter entries, taken from istr_fieldname alone.
		PBLong					li_uBound = PBLong.DefaultValue;
		PBLong					li_cnt = PBLong.DefaultValue;
		// These two counters record how many entries carry non-empty start and end nesting
		// strings. They count entries, not parentheses, and are compared after the loop to close
		// unmatched nesting.
		PBLong					ll_snestcnt = PBLong.DefaultValue;
		PBLong					ll_enestcnt = PBLong.DefaultValue;
		PBLong					ll_pos = PBLong.DefaultValue;
		PBLong					ll_fldcnt = PBLong.DefaultValue;
		// Number of list names matched so far in the LIKE branches. The first match starts an OR
		// chain and each later match extends it.
		PBLong					ll_case_stat = PBLong.DefaultValue;
		PBString				lstr_tmpfn = PBString.DefaultValue;
		PBString				lstr_tmptbl = PBString.DefaultValue;
		PBString				lstr_tmpop = PBString.DefaultValue;
		PBString				lstr_tmpval = PBString.DefaultValue;
		PBString				lstr_tmpandor = PBString.DefaultValue;
		PBString				lstr_value = PBString.DefaultValue;
		// Scratch for the code resolved for the current entry. Every case reuses it and it is not
		// cleared between entries, so a case that finds no match simply does not append it.
		PBString				lstr_code = PBString.DefaultValue;
		// lstr_service, together with lstr_req and lstr_function below, keeps the last code
		// resolved by a service_code, request_code or function_code entry. The request, function
		// and reason lookups filter on these values.
		PBString				lstr_service = PBString.DefaultValue;
		PBString				lstr_req = PBString.DefaultValue;
		PBString				lstr_function = PBString.DefaultValue;
		PBString				lstr_name = PBString.DefaultValue;
		PBString				lstr_temp = PBString.DefaultValue;
		// Keeps the division code found by a div_code entry, so a later dep_code entry skips its
		// own division query.
		PBString				lstr_div_code = PBString.DefaultValue;
		PBString				lstr_snest = PBString.DefaultValue;
		PBString				lstr_enest = PBString.DefaultValue;
		PBString				lstr_oride_ind = PBString.DefaultValue;
		PBString				lstr_name2 = PBString.DefaultValue;
		
		// Holds the parsed date for the date fields; it is formatted again before it goes into the
		// SQL text.
		PBDate					ldt_tmp = PBDate.DefaultValue;
		
		// Output buffer for of_select. It is seeded with the current value of the target local,
		// and the result is read back from it into that local after the call.
		object[]				lobj_into;
		
		#endregion
		
		// <body>
		
		lstr_service = "";
		lstr_req = "";
		lstr_function = "";
		lstr_oride_ind = "";
		// The result opens with "(", which is matched by the ")" appended after the loop. If no
		// clause is added, the text becomes "()" and is later reduced to "".
		lstr_value = "(";
		
		// An empty field-name array gives 0 here, which skips the loop entirely and yields "".
		li_uBound = PBSystemFunctions.UpperBound(istr_fieldname);
		
		ll_loop = 0;
		ll_snestcnt = 0;
		ll_enestcnt = 0;
		
		if ((bool) (li_uBound > 0)) {
			// When ib_crr is set, a case_title presence test joined by And is put in front of the
			// user's clauses. Every non-empty filter is then combined with that test.
			if ((bool) (ib_crr == new PBBoolean(true))) {
				lstr_value += (PBString) "" +
					" (rc.case_title <> '' or rc.case_title is not null) And ";
			}
			
			// The arrays are 1-based, and ll_loop is the index into every istr_ array for the
			// current entry.
			for(ll_loop = 1; (bool) (ll_loop <= li_uBound); ll_loop++) {		
				lstr_tmpfn = (PBString) istr_fieldname[ll_loop];
				lstr_tmptbl = (PBString) istr_table[ll_loop];
				lstr_tmpop = (PBString) istr_op[ll_loop];
				lstr_tmpval = (PBString) istr_value[ll_loop];
				lstr_tmpandor = (PBString) istr_andor[ll_loop];
				
				lstr_snest = (PBString) istr_snest[ll_loop];
				lstr_enest = (PBString) istr_enest[ll_loop];
				// Null nesting strings become "" so that the Trim and concatenation below work on
				// real strings and do not spread null into the result.
				if (PBSystemFunctions.IsNull(lstr_snest)) {
					lstr_snest = "";
				}
				if (PBSystemFunctions.IsNull(lstr_enest)) {
					lstr_enest = "";
				}
				
				// && binds tighter than ||, so a null connector becomes "and" on every entry,
				// including the last. An empty connector becomes "and" only before the last entry,
				// and any non-empty connector on the last entry is dropped. A trailing "and", left
				// by a null last connector or by a final entry that appended nothing, is cut after
				// the loop.
				if (PBSystemFunctions.IsNull(lstr_tmpandor) || lstr_tmpandor == "" && ll_loop != li_uBound) {
					lstr_tmpandor = "and";
				}
				else if (lstr_tmpandor != "" && ll_loop == li_uBound) {
					lstr_tmpandor = "";
				}
				
				// This tests only whether a nesting string is present, so an entry whose start
				// nesting is "((" still counts once.
				if (! ((PBSystemFunctions.IsNull(lstr_snest) || lstr_snest == ""))) {
					ll_snestcnt++;
				}
				if (! ((PBSystemFunctions.IsNull(lstr_enest) || lstr_enest == ""))) {
					ll_enestcnt++;
				}
				
				
				// Most cases append one clause shaped as trimmed snest + " (column op 'VALUE')" +
				// trimmed enest + " " + connector. An entry whose value cannot be resolved or
				// validated appends nothing, not even its connector. Unlisted field names fall to
				// the default case and are ignored.
				switch(lstr_tmpfn) {
					case "service_code":
						lobj_into = new object[] { lstr_code };
						// First the entered value is tried as a service name, compared without
						// regard to case.
						of_select(new string[] { "select service_code     from sr_service_types    where upper (service_name)= Upper (", ")" }, new object[] { lstr_tmpval }, lobj_into, new PBDataType[] { PBDataType.String });
						lstr_code = (PBString) lobj_into[0];
						// Any non-zero SQLCode, including the no-row result, is treated as "not
						// resolved" and clears the code.
						if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
							lstr_code = (PBString) "";
						}
						
						// Fallback: the entered value is treated as a code. If at least one row
						// has that service_code, the value itself becomes the code.
						if ((PBSystemFunctions.IsNull(lstr_code) || lstr_code == "")) {
							lobj_into = new object[] { ll_fldcnt };
							of_select(new string[] { "select count (*)    from sr_service_types    where service_code = ", " " }, new object[] { lstr_tmpval }, lobj_into, new PBDataType[] { PBDataType.Long });
							ll_fldcnt = (PBLong) lobj_into[0];
							
							if ((bool) (ll_fldcnt > 0)) {
								lstr_code = lstr_tmpval;
							}
						}
						
						
						if (! ((PBSystemFunctions.IsNull(lstr_code) || lstr_code == ""))) {
							// This code is remembered so that later request_code, function_code
							// and reason_assigned entries filter within this service.
							lstr_service = lstr_code;
							// Example: a value that resolves to code pk with operator "=" on a
							// middle entry appends " (upper(r.service_code) = 'PK') and". The code
							// is escaped, then upper-cased to match upper() on the column.
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.service_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						
						break;
					
					case "request_code":
						// If no service has been resolved yet, the whole list is scanned,
						// including entries after this one, for the first service_code entry. Its
						// value is resolved by service name only, so the request lookup is scoped
						// to that service whatever the entry order.
						if ((PBSystemFunctions.IsNull(lstr_service) || lstr_service == "")) {
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_fieldname)); li_cnt++) {
								lstr_name = (PBString) istr_fieldname[li_cnt];
								if ((bool) (lstr_name == "service_code")) {
									lstr_temp = (PBString) istr_value[li_cnt];
									
									lobj_into = new object[] { lstr_service };
									of_select(new string[] { "select service_code     from sr_service_types    where upper (service_name)= upper (", ")" }, new object[] { lstr_temp }, lobj_into, new PBDataType[] { PBDataType.String });
									lstr_service = (PBString) lobj_into[0];
									if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
										lstr_service = (PBString) "";
									}						
									// Only the first service_code entry in the list is used for
									// this lookahead.
									break;
								}
							}
						}
						
						lobj_into = new object[] { lstr_code };
						// The request is found by its name within the resolved service code, so
						// the same request name under another service does not match.
						of_select(new string[] { "select request_code     from sr_request_types    where service_code = ", "    and upper (request_name)= upper (", ")" }, new object[] { lstr_service, lstr_tmpval }, lobj_into, new PBDataType[] { PBDataType.String });
						lstr_code = (PBString) lobj_into[0];
						if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
							lstr_code = (PBString) "";
						}
						
						if (! ((PBSystemFunctions.IsNull(lstr_code) || lstr_code == ""))) {
							// Saved for later function_code and reason_assigned entries.
							lstr_req = lstr_code;
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.request_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "function_code":
						// This is the same lookahead as in request_code: when no service is known,
						// the first service_code entry is resolved by name.
						if ((PBSystemFunctions.IsNull(lstr_service) || lstr_service == "")) {
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_fieldname)); li_cnt++) {
								lstr_name = (PBString) istr_fieldname[li_cnt];
								if ((bool) (lstr_name == "service_code")) {
									lstr_temp = (PBString) istr_value[li_cnt];
									
									lobj_into = new object[] { lstr_service };
									of_select(new string[] { "select service_code     from sr_service_types    where upper (service_name)= upper (", ")" }, new object[] { lstr_temp }, lobj_into, new PBDataType[] { PBDataType.String });
									lstr_service = (PBString) lobj_into[0];
									if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
										lstr_service = (PBString) "";
									}
									break;
								}
							}
						}
						
						// The request code is looked up only when a service is known. It comes
						// from the first request_code entry in the list and is matched by name
						// within that service.
						if ((PBSystemFunctions.IsNull(lstr_req) || lstr_req == "") && lstr_service != "") {
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_fieldname)); li_cnt++) {
								lstr_name = (PBString) istr_fieldname[li_cnt];
								if ((bool) (lstr_name == "request_code")) {
									lstr_temp = (PBString) istr_value[li_cnt];
									
									lobj_into = new object[] { lstr_req };
									of_select(new string[] { "select request_code     from sr_request_types    where service_code = ", "    and upper (request_name)= upper (", ")" }, new object[] { lstr_service, lstr_temp }, lobj_into, new PBDataType[] { PBDataType.String });
									lstr_req = (PBString) lobj_into[0];
									if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
										lstr_req = (PBString) "";
									}
									break;
								}
							}
						}
						
						lobj_into = new object[] { lstr_code, lstr_oride_ind };
						// The function lookup needs both the service and the request codes. It
						// returns function_code in the first output slot and oride_ind in the
						// second.
						of_select(new string[] { "select function_code,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and upper (function_name)= upper (", ")" }, new object[] { lstr_service, lstr_req, lstr_tmpval }, lobj_into, new PBDataType[] { PBDataType.String, PBDataType.String });
						lstr_code = (PBString) lobj_into[0];
						lstr_oride_ind = (PBString) lobj_into[1];
						if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
							lstr_code = (PBString) "";
						}
						
						if (! ((PBSystemFunctions.IsNull(lstr_code) || lstr_code == ""))) {
							// Saved for a later reason_assigned entry, which filters on service,
							// request and function together.
							lstr_function = lstr_code;
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.function_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + lstr_tmpandor;
						}
						
						break;
					
					case "booked_ind":
						// The display values Yes and No map to the stored flags Y and N, and any
						// other value is compared as typed. The comparison is case-sensitive, so
						// "yes" is passed through unchanged and then upper-cased to 'YES'.
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.booked_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + lstr_tmpandor;
						
						break;
					
					case "centre_code":
						// Centre names are compared without case against the parallel
						// istr_centre_name and istr_centre_code arrays. The first match supplies
						// the code and stops the scan, and no match appends nothing.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_centre_name)); li_cnt++) {
							lstr_name = (PBString) istr_centre_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_centre_code[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.centre_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + lstr_tmpandor;
								break;
							}
						}
						
						break;
					
					case "div_code":
						// Division names come from istr_div_name and codes from the parallel
						// istr_div_code. The first name that matches without regard to case is
						// used.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_div_name)); li_cnt++) {
							lstr_name = (PBString) istr_div_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_div_code[li_cnt];
								// The entry's table picks the alias: sr_requests uses r, and any
								// other table uses a.
								if ((bool) ((lstr_tmptbl == "sr_requests"))) {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.div_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								else {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.div_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								
								// Recorded so that a following dep_code entry does not query for
								// the division again.
								lstr_div_code = lstr_code;
								break;
							}
						}
						break;
					
					case "dep_code":
						// If no div_code entry has been handled yet, the list is scanned for the
						// first div_code entry and its name is resolved by query.
						if ((PBSystemFunctions.IsNull(lstr_div_code) || lstr_div_code == "")) {
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_fieldname)); li_cnt++) {
								lstr_name = (PBString) istr_fieldname[li_cnt];
								if ((bool) (lstr_name == "div_code")) {
									lstr_temp = (PBString) istr_value[li_cnt];
									
									lobj_into = new object[] { lstr_div_code };
									of_select(new string[] { "select div_code     from sr_div_codes    where upper (div_name)= upper (", ")" }, new object[] { lstr_temp }, lobj_into, new PBDataType[] { PBDataType.String });
									lstr_div_code = (PBString) lobj_into[0];
									if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
										lstr_div_code = (PBString) "";
									}
									break;
								}
							}
						}
						
						lobj_into = new object[] { lstr_code };
						// The department is resolved from its name alone, compared without case.
						of_select(new string[] { "select dep_code     from sr_dep_codes    where upper (dep_name)= upper (", ")" }, new object[] { lstr_tmpval }, lobj_into, new PBDataType[] { PBDataType.String });
						lstr_code = (PBString) lobj_into[0];
						if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
							lstr_code = (PBString) "";
						}
						// An unresolved department adds nothing. The empty branch is there only to
						// skip both appends.
						if ((PBSystemFunctions.IsNull(lstr_code) || lstr_code == "")) {
						}
						else if ((bool) ((lstr_tmptbl == "sr_requests"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.dep_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.dep_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "in_time_ind":
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						
						// Only the tables sr_requests (alias r) and sr_assigned_to (alias a) are
						// handled here. An entry naming any other table appends nothing.
						if ((bool) ((lstr_tmptbl == "sr_requests"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.in_time_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else if ((bool) ((lstr_tmptbl == "sr_assigned_to"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.in_time_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "priority_code":
						// Priority names and codes are the parallel istr_priority_name and
						// istr_priority arrays, and the first match without regard to case wins.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_priority_name)); li_cnt++) {
							lstr_name = (PBString) istr_priority_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_priority[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.priority_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					case "provider_no":
						// Provider names come from istr_prov_name and numbers from istr_prov_no.
						// The number is quoted and compared through upper() like the text codes.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_prov_name)); li_cnt++) {
							lstr_name = (PBString) istr_prov_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_prov_no[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.provider_no) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					case "received_by":
						// received_by is resolved through the same person name/code arrays used by
						// responsible_code and case_mgr.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_resp_name)); li_cnt++) {
							lstr_name = (PBString) istr_resp_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_resp_code[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.received_by) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					case "received_code":
						// Intake method names come from istr_how_name and codes from the parallel
						// istr_how.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_how_name)); li_cnt++) {
							lstr_name = (PBString) istr_how_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_how[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.received_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					case "request_id":
						// The value is appended unquoted and only when IsNumber accepts it. No
						// space is put between operator and value, so "=" and "42" give "
						// (r.request_id  =42)".
						if ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (r.request_id  " + lstr_tmpop + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "responsible_code":
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_resp_name)); li_cnt++) {
							lstr_name = (PBString) istr_resp_name[li_cnt];
							lstr_name2 = (PBString) istr_resp_name2[li_cnt];
							// A person matches on either istr_resp_name or istr_resp_name2 at the
							// same index. Both sides are upper-cased and trimmed before the
							// comparison.
							if ((bool) ((PBSystemFunctions.Trim(PBSystemFunctions.Upper(lstr_name)) == PBSystemFunctions.Trim(PBSystemFunctions.Upper(lstr_tmpval))) || (PBSystemFunctions.Trim(PBSystemFunctions.Upper(lstr_name2)) == PBSystemFunctions.Trim(PBSystemFunctions.Upper(lstr_tmpval))))) {
								lstr_code = (PBString) istr_resp_code[li_cnt];
								if ((bool) ((lstr_tmptbl == "sr_requests"))) {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.responsible_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								else {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.responsible_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								break;
							}
						}
						break;
					
					case "status_code":
						li_cnt = 0;
						ll_case_stat = 0;
						
						// For the case-detail table, the case status lists are searched. With
						// LIKE, the operator is not written into the SQL; it only selects
						// substring matching of the names here.
						if ((bool) ((lstr_tmptbl == "sr_crr_case_dets"))) {
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_crr_status_name)); li_cnt++) {
								lstr_name = (PBString) istr_crr_status_name[li_cnt];
								if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
									// Pos > 0 means the entered text occurs anywhere in the status
									// name, ignoring case. Example: names "Open" and "Reopened"
									// with codes A and B, and the value "open", build "
									// (upper(rc.status_code) = 'A') or (upper(rc.status_code) =
									// 'B')".
									if ((bool) ((PBSystemFunctions.Pos(PBSystemFunctions.Upper(lstr_name), PBSystemFunctions.Upper(lstr_tmpval)) > 0))) {
										ll_case_stat++;
										lstr_code = (PBString) istr_crr_status_code[li_cnt];
										if ((bool) ((ll_case_stat == 1))) {
											lstr_temp = (PBString) "" +
												" (upper(rc.status_code) = '" + (PBSystemFunctions.Upper(lstr_code)) + "')";
										}
										else {
											lstr_temp = (PBString) "" +
												lstr_temp + " or (upper(rc.status_code) = '" + (PBSystemFunctions.Upper(lstr_code)) + "')";
										}
									}
									
									// The chain is emitted once, when the scan reaches the last
									// index, wrapped in an extra pair of parentheses so the ORs
									// group before the entry's connector. With no matching name,
									// nothing is appended.
									if ((bool) ((li_cnt == PBSystemFunctions.UpperBound(istr_crr_status_code)) && (ll_case_stat > 0))) {
										lstr_temp = (PBString) "" +
											"(" + lstr_temp + ")";
										
										lstr_value += (PBString) "" +
											(PBSystemFunctions.Trim(lstr_snest)) + lstr_temp + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
									}
								}
								else {
									// Without LIKE, a name must match exactly (ignoring case), and
									// the entry's own operator is applied to the code.
									if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
										lstr_code = (PBString) istr_crr_status_code[li_cnt];
										lstr_value += (PBString) "" +
											(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.status_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
									}
								}
							}
						}
						else {
							// Other tables use the request status lists, with alias r for
							// sr_requests and a otherwise. The first exact name match is used.
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_status_name)); li_cnt++) {
								lstr_name = (PBString) istr_status_name[li_cnt];
								if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
									lstr_code = (PBString) istr_status_code[li_cnt];
									if ((bool) ((lstr_tmptbl == "sr_requests"))) {
										lstr_value += (PBString) "" +
											(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.status_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
									}
									else {
										lstr_value += (PBString) "" +
											(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.status_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
									}
									break;
								}
							}
						}
						break;
					
					case "request_date":
						// A value that IsDate rejects is ignored. The value is parsed to a date
						// and written out again, so any time of day typed by the user is dropped.
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							// When gstr_dbms is "O", the date goes through to_date with a midnight
							// time. This relies on String(date) producing the day-month-year order
							// that the mask describes. Otherwise the literal is written in
							// dd-mmm-yyyy form and converted by the server.
							if ((bool) ((gstr_dbms == "O"))) {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (r.request_date " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00', " + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
							else {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (r.request_date " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
						}
						break;
					
					case "booked_date":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							// booked_date exists on both tables, so the alias follows the entry's
							// table: r for sr_requests, a for anything else.
							if ((bool) ((lstr_tmptbl == "sr_requests"))) {
								if ((bool) ((gstr_dbms == "O"))) {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (r.booked_date " + lstr_tmpop + " to_date ('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								else {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (r.booked_date " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
							}
							else {
								if ((bool) ((gstr_dbms == "O"))) {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + "  (a.booked_date " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								else {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (a.booked_date " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
							}
						}
						break;
					
					case "status_date":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							if ((bool) ((gstr_dbms == "O"))) {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (r.status_date " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
							else {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (r.status_date " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
						}
						break;
					
					
					// These fields are recognised but add no clause. Because nothing is appended,
					// their connector is dropped too.
					case "acknowledge_code":
						break;
					
					case "address_id":
						break;
					
					case "area_code":
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_area_name)); li_cnt++) {
							lstr_name = (PBString) istr_area_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_area_code[li_cnt];
								if ((bool) ((lstr_tmptbl == "sr_requests"))) {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.area_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								break;
							}
						}
						break;
					
					case "collect_extras":
						break;
					
					case "comments":
						break;
					
					case "count_only":
						// count_only is filtered only when istr_count_only holds a value. The
						// entry's own value, not istr_count_only, is what gets compared.
						if ((bool) ((istr_count_only != "") && (! (PBSystemFunctions.IsNull(istr_count_only))))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.count_only) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "date_notified":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							// date_notified uses the same two date forms as the other dates, with
							// the alias chosen from the entry's table.
							if ((bool) ((lstr_tmptbl == "sr_requests"))) {
								if ((bool) ((gstr_dbms == "O"))) {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (r.date_notified " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								else {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (r.date_notified " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
							}
							else {
								if ((bool) ((gstr_dbms == "O"))) {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + "(a.date_notified " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
								else {
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (a.date_notified " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
							}
						}
						break;
					
					case "escalated_ind":
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						
						// escalated_ind applies the Yes/No translation, then picks alias r for
						// sr_requests and a for other tables.
						if ((bool) ((lstr_tmptbl == "sr_requests"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.escalated_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.escalated_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "est_length":
						break;
					
					case "est_width":
						break;
					
					case "finalised_ind":
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						
						// finalised_ind exists on three tables: sr_crr_case_dets maps to rc,
						// sr_requests to r, and anything else to a.
						if ((bool) ((lstr_tmptbl == "sr_crr_case_dets"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.finalised_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else if ((bool) ((lstr_tmptbl == "sr_requests"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.finalised_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.finalised_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "from_code":
						break;
					
					case "member_code":
						// The loop bound comes from istr_root_code while names come from
						// istr_root_name, so the two arrays are read as parallel and of equal
						// length.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_root_code)); li_cnt++) {
							lstr_name = (PBString) istr_root_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_root_code[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.member_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					case "member_notified":
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.member_notified) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "provider_notified":
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(r.provider_notified) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					// refer_no always compares with "=" and ignores the entry's operator and
					// nesting strings.
					case "refer_no":
						lstr_value += (PBString) "" +
							" (r.refer_no = '" + of_sql_text(lstr_tmpval) + "') " + lstr_tmpandor + " ";
						break;
					
					case "sec_cont_ind":
						break;
					
					case "serial_no":
						break;
					
					case "taken_hrs":
						// Hours must be numeric; otherwise the case exits with nothing appended.
						// The number is written unquoted, and these clauses leave out the nesting
						// strings.
						if (! ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval)))) {
							break;
						}
						if ((bool) ((lstr_tmptbl == "sr_requests"))) {
							lstr_value += (PBString) "" +
								" (r.taken_hrs " + lstr_tmpop + " " + lstr_tmpval + ")" + lstr_tmpandor + " ";
						}
						else {
							lstr_value += (PBString) "" +
								" (a.taken_hrs " + lstr_tmpop + " " + lstr_tmpval + ")" + lstr_tmpandor + " ";
						}
						break;
					
					case "under_hrs":
						if (! ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval)))) {
							break;
						}
						if ((bool) ((lstr_tmptbl == "sr_requests"))) {
							lstr_value += (PBString) "" +
								" (r.under_hrs " + lstr_tmpop + " " + lstr_tmpval + ")" + lstr_tmpandor + " ";
						}
						else {
							lstr_value += (PBString) "" +
								" (a.under_hrs " + lstr_tmpop + " " + lstr_tmpval + ")" + lstr_tmpandor + " ";
						}
						break;
					
					case "week_ending":
						break;
					
					case "weeks_to_collect":
						break;
					
					case "action_id":
						// These assignment columns are always compared with "=", whatever operator
						// the entry holds, and only numeric values are used.
						if ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (a.action_id = " + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "after_pos_no":
						if ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (a.after_pos_no = " + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "amount_held":
						if ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (a.amount_held = " + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "officer_notified":
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.officer_notified) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "outcome_code":
						// Outcome names come from istr_comp_name and codes from istr_comp_code,
						// compared on alias a.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_comp_name)); li_cnt++) {
							lstr_name = (PBString) istr_comp_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_comp_code[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.outcome_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					case "over_hrs":
						// over_hrs is numeric like taken_hrs, but it keeps the nesting strings,
						// and the operator is joined directly to the value.
						if (! ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval)))) {
							break;
						}
						if ((bool) ((lstr_tmptbl == "sr_requests"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (r.over_hrs " + lstr_tmpop + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (a.over_hrs  " + lstr_tmpop + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "position_no":
						if ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (a.position_no = " + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					
					case "reason_assigned":
						li_cnt = 0;
						lobj_into = new object[] { lstr_code };
						// The reason code is scoped by the service, request and function codes
						// resolved so far. There is no lookahead here, so only entries of those
						// kinds processed before this one narrow the lookup.
						of_select(new string[] { "select assign_code     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and upper (assign_name)= upper (", ")" }, new object[] { lstr_service, lstr_req, lstr_function, lstr_tmpval }, lobj_into, new PBDataType[] { PBDataType.String });
						lstr_code = (PBString) lobj_into[0];
						if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)) {
							lstr_code = (PBString) "";
						}
						
						if (! ((PBSystemFunctions.IsNull(lstr_code) || lstr_code == ""))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(a.reason_assigned) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						
						break;
					
					case "assign_date":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							if ((bool) ((gstr_dbms == "O"))) {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (a.assign_date " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
							else {
								// This branch writes lstr_enest as stored rather than trimmed,
								// unlike the other date clauses.
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (a.assign_date " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + lstr_enest + " " + lstr_tmpandor;
							}
						}
						break;
					
					case "outcome_date":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							if ((bool) ((gstr_dbms == "O"))) {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (a.outcome_date " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00'," + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
							else {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (a.outcome_date " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "dd-mmm-yyyy")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
						}
						break;
					
					case "company_name":
						// With LIKE, "%" is appended to give a starts-with match: "Smi" becomes
						// 'SMI%'. The value is escaped and upper-cased to match upper() on the
						// column.
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(n.company_name) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "email_address":
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						// email_address is compared without upper(), so the match follows the
						// column's own case rules. LIKE still appends "%".
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (n.email_address " + lstr_tmpop + " '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "fax_no":
						// fax_no, mobile_no, initials and pref_title always use "=" and ignore the
						// entry's operator.
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (n.fax_no = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "given_names":
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(n.given_names) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "initials":
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(n.initials) = '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "mobile_no":
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (n.mobile_no = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "pref_title":
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(n.pref_title) = '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "surname":
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(n.surname) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "telephone":
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (n.telephone " + lstr_tmpop + " '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "work_phone":
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (n.work_phone " + lstr_tmpop + " '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "house_no_suffix":
						// The sr_new_address table selects alias ad, and any other table selects
						// adl. The address fields below follow the same rule.
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(ad.house_no_suffix) = '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(adl.house_no_suffix) = '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "house_number":
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (ad.house_number = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (adl.house_number = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "street_name":
						// street_name, type_name and locality_name follow the same pattern: "%" is
						// added for LIKE, the value is escaped, upper-cased and compared with
						// upper() on the chosen alias.
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(ad.street_name) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(adl.street_name) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "type_name":
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(ad.type_name) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(adl.type_name) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "locality_name":
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(ad.locality_name) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (upper(adl.locality_name) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "melway_map":
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (ad.melway_map = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (adl.melway_map = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "melway_ref":
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (ad.melway_ref = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (adl.melway_ref = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "postcode":
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (ad.postcode = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (adl.postcode = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "property_no":
						if ((bool) ((lstr_tmptbl == "sr_new_address"))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (ad.property_no = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						else {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (adl.property_no = '" + of_sql_text(lstr_tmpval) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					case "language_code":
						// Language names come from istr_req_type_desc, and the loop is bounded by
						// istr_req_type_code. The comparison is always "=" on alias rt.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_req_type_code)); li_cnt++) {
							lstr_name = (PBString) istr_req_type_desc[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_req_type_code[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rt.language_code) = '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					case "case_title":
						// Case titles accept LIKE as a starts-with match, the same way the name
						// fields do.
						if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
							lstr_tmpval = (PBString) "" +
								lstr_tmpval + "%";
						}
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.case_title)  " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "case_type":
						// The entered value is passed to f_rs_get_case_type_name, and its return
						// value is compared with rc.case_type.
						lstr_code = c__f_rs_get_case_type_name.f_rs_get_case_type_name(lstr_tmpval);
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.case_type) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "input_dt":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							if ((bool) ((gstr_dbms == "O"))) {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (rc.input_dt " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00', " + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
							else {
								// Outside the "O" branch, the column is converted with style 112,
								// which gives yyyymmdd text. It is compared as a string with the
								// date written the same way, so the ordering operators still work
								// and time of day is ignored.
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (convert(varchar(8), rc.input_dt, 112 )" + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "yyyymmdd")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
						}
						break;
					
					case "end_dt":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							if ((bool) ((gstr_dbms == "O"))) {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (rc.end_dt " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00', " + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
							else {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (convert(varchar(8), rc.end_dt, 112) " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "yyyymmdd")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
						}
						break;
					
					case "due_dt":
						if ((bool) (PBSystemFunctions.IsDate(lstr_tmpval))) {
							ldt_tmp = PBSystemFunctions.Date(lstr_tmpval);
							if ((bool) ((gstr_dbms == "O"))) {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (rc.due_dt " + lstr_tmpop + " to_date('" + (PBSystemFunctions.String((PBAny) ldt_tmp)) + " 00:00:00', " + "'DD-MM-YYYY HH24:MI:SS'))" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
							else {
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (convert(varchar(8), rc.due_dt, 112) " + lstr_tmpop + " '" + (PBSystemFunctions.String((PBAny) ldt_tmp, (PBString) "yyyymmdd")) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
							}
						}
						break;
					
					case "priority":
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.priority)  " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "case_in_time_ind":
						if ((bool) ((lstr_tmpval == "Yes"))) {
							lstr_code = "Y";
						}
						else if ((bool) ((lstr_tmpval == "No"))) {
							lstr_code = "N";
						}
						else {
							lstr_code = lstr_tmpval;
						}
						
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.case_in_time_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_code))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "case_taken_hrs":
						// case_taken_hrs is compared as quoted, upper-cased text rather than as a
						// number.
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.case_taken_hrs) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "case_mgr":
						// Case managers are matched only on istr_resp_name, not on the second name
						// array used by responsible_code.
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_resp_name)); li_cnt++) {
							lstr_name = (PBString) istr_resp_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
								lstr_code = (PBString) istr_resp_code[li_cnt];
								lstr_value += (PBString) "" +
									(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.case_mgr) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								break;
							}
						}
						break;
					
					
					case "vip_id":
						li_cnt = 0;
						// An empty councillor list skips the scan. The codes are longs in
						// il_councillor_code and are turned into text before quoting.
						if ((bool) (PBSystemFunctions.UpperBound(istr_councillor_name) > 0)) {
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_councillor_name)); li_cnt++) {
								lstr_name = (PBString) istr_councillor_name[li_cnt];
								if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
									lstr_code = PBSystemFunctions.String((PBAny) (PBLong) il_councillor_code[li_cnt]);
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.vip_id) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
									break;
								}
							}
						}
						break;
					
					case "sr_crr_case_dets_finalised_ind":
						// Unlike finalised_ind, this field compares the raw value with no Yes/No
						// translation.
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.finalised_ind) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(lstr_tmpval))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					// This uses the same LIKE-to-OR-chain and exact-match logic as status_code on
					// sr_crr_case_dets, but it is selected by field name whatever the entry's
					// table.
					case "sr_crr_case_dets_status_code":
						li_cnt = 0;
						ll_case_stat = 0;
						
						for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_crr_status_name)); li_cnt++) {
							lstr_name = (PBString) istr_crr_status_name[li_cnt];
							if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
								if ((bool) ((PBSystemFunctions.Pos(PBSystemFunctions.Upper(lstr_name), PBSystemFunctions.Upper(lstr_tmpval)) > 0))) {
									ll_case_stat++;
									lstr_code = (PBString) istr_crr_status_code[li_cnt];
									if ((bool) ((ll_case_stat == 1))) {
										lstr_temp = (PBString) "" +
											" (upper(rc.status_code) = '" + (PBSystemFunctions.Upper(lstr_code)) + "')";
									}
									else {
										lstr_temp = (PBString) "" +
											lstr_temp + " or (upper(rc.status_code) = '" + (PBSystemFunctions.Upper(lstr_code)) + "')";
									}
								}
								
								if ((bool) ((li_cnt == PBSystemFunctions.UpperBound(istr_crr_status_code)) && (ll_case_stat > 0))) {
									lstr_temp = (PBString) "" +
										"(" + lstr_temp + ")";
									
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + lstr_temp + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
								}
							}
							else {
								if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
									lstr_code = (PBString) istr_crr_status_code[li_cnt];
									lstr_value += (PBString) "" +
										(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.status_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
									break;
								}
							}
						}
						break;
					
					case "instruction_code":
						li_cnt = 0;
						ll_case_stat = 0;
						
						// With no instruction codes loaded, nothing is appended. Otherwise the
						// case-status logic applies to rc.instruction_code: a substring OR chain
						// for LIKE, and the first exact name match otherwise.
						if ((bool) ((PBSystemFunctions.UpperBound(istr_instruc_code) > 0))) {
							for (li_cnt = 1; (bool) (li_cnt <= PBSystemFunctions.UpperBound(istr_instruc_name)); li_cnt++) {
								lstr_name = (PBString) istr_instruc_name[li_cnt];
								if ((bool) ((PBSystemFunctions.Upper(lstr_tmpop) == "LIKE"))) {
									if ((bool) ((PBSystemFunctions.Pos(PBSystemFunctions.Upper(lstr_name), PBSystemFunctions.Upper(lstr_tmpval)) > 0))) {
										ll_case_stat++;
										lstr_code = (PBString) istr_instruc_code[li_cnt];
										if ((bool) ((ll_case_stat == 1))) {
											lstr_temp = (PBString) "" +
												" (upper(rc.instruction_code) = '" + (PBSystemFunctions.Upper(lstr_code)) + "')";
										}
										else {
											lstr_temp = (PBString) "" +
												lstr_temp + " or (upper(rc.instruction_code) = '" + (PBSystemFunctions.Upper(lstr_code)) + "')";
										}
									}
									
									if ((bool) ((li_cnt == PBSystemFunctions.UpperBound(istr_instruc_code)) && (ll_case_stat > 0))) {
										lstr_temp = (PBString) "" +
											"(" + lstr_temp + ")";
										
										lstr_value += (PBString) "" +
											(PBSystemFunctions.Trim(lstr_snest)) + lstr_temp + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
									}
								}
								else {
									if ((bool) ((PBSystemFunctions.Upper(lstr_name) == PBSystemFunctions.Upper(lstr_tmpval)))) {
										lstr_code = (PBString) istr_instruc_code[li_cnt];
										lstr_value += (PBString) "" +
											(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rc.instruction_code) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(lstr_code)) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
										break;
									}
								}
							}
						}
						break;
					
					case "x_coord_txt":
						// The point fields trim the entered value before escaping, so surrounding
						// spaces do not stop a match.
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rp.x_coord_txt) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(PBSystemFunctions.Trim(lstr_tmpval)))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "y_coord_txt":
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rp.y_coord_txt) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(PBSystemFunctions.Trim(lstr_tmpval)))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "nearest_addr":
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rp.nearest_addr) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(PBSystemFunctions.Trim(lstr_tmpval)))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					case "point_desc":
						lstr_value += (PBString) "" +
							(PBSystemFunctions.Trim(lstr_snest)) + " (upper(rp.point_desc) " + lstr_tmpop + " '" + (PBSystemFunctions.Upper(of_sql_text(PBSystemFunctions.Trim(lstr_tmpval)))) + "')" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						break;
					
					
					case "case_id":
						// case_id filters rc.request_id with "=" only when the value is numeric,
						// whatever the entry's operator.
						if ((bool) (PBSystemFunctions.IsNumber(lstr_tmpval))) {
							lstr_value += (PBString) "" +
								(PBSystemFunctions.Trim(lstr_snest)) + " (rc.request_id = " + lstr_tmpval + ")" + (PBSystemFunctions.Trim(lstr_enest)) + " " + lstr_tmpandor;
						}
						break;
					
					default:
						break;
				}
			}
		}
		
		
		// A dangling connector is cut from the end. The search starts four characters from the
		// end, so only an "AND" near the tail is found. For example, "( (upper(r.booked_ind) =
		// 'N') and" loses its last "and", and Left keeps the text before it.
		ll_pos = (PBSystemFunctions.Pos(PBSystemFunctions.Upper(lstr_value), "AND", (PBSystemFunctions.Len(lstr_value) - 3)));
		
		if ((bool) ((ll_pos == 0))) {
			// If there is no trailing AND, "OR" is searched for in the last three characters,
			// which covers both "or" and "or " endings.
			ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lstr_value), "OR", (PBSystemFunctions.Len(lstr_value) - 2));
		}
		
		if ((bool) (ll_pos > 0)) {
			lstr_value = PBSystemFunctions.Left(lstr_value, (ll_pos - 1));
		}
		
		ll_loop = 0;
		li_cnt = 0;
		
		//test if there is any nest operations end by ")" still exists
		if ((bool) ((ll_enestcnt != ll_snestcnt))) {
			// Only an excess of start-nesting entries is repaired, with one ")" per extra entry.
			// Example: two entries with start nesting and one with end nesting give ll_loop 1, so
			// one ")" is added. An excess of end entries is left unchanged.
			if ((bool) ((ll_snestcnt > ll_enestcnt))) {
				ll_loop = ll_snestcnt - ll_enestcnt;
				
				for (li_cnt = 1; (bool) (li_cnt <= ll_loop); li_cnt++) {
					lstr_value = (PBString) "" +
						lstr_value + ")";
				}
			}
		}
		
		// Closes the "(" that the result was opened with.
		lstr_value = (PBString) "" +
			lstr_value + ")";
		
		// "()" appears when no clause was added, because the result is then "(" followed by ")".
		// Left with 0 turns it into "". Any other "()" in the text would also cut the result at
		// that point.
		ll_pos = PBSystemFunctions.Pos(lstr_value, "()");
		if ((bool) (ll_pos > 0)) {
			lstr_value = PBSystemFunctions.Left(lstr_value, (ll_pos - 1));
		}
		
		// Example: entries surname LIKE "Smi" with connector and, then request_id = "42" as the
		// last entry, return "( (upper(n.surname) LIKE 'SMI%') and (r.request_id  =42) )".
		return lstr_value;
		
		// </body>
		
	}	
	#endregion
	
	/// <summary>
	/// Runs a single-row SELECT whose text is given as fragments placed around the argument values,
	/// so as_sql holds one more fragment than aobj_args. Results are returned by overwriting
	/// aobj_into, so callers must read the array again after the call. Callers check sqlca.SQLCode
	/// themselves.
	/// </summary>
	private void of_select(string[] as_sql, object[] aobj_args, object[] aobj_into, PBDataType[] a_types) {
		IPBValue[]			lval_args = new IPBValue[aobj_args.Length];
		IPBValue[]			lval_into = new IPBValue[aobj_into.Length];
		DBOutputVarInfo[]	linfo_out = new DBOutputVarInfo[aobj_into.Length];
		int					li_i;
		
		// The boxed PowerBuilder values passed by the caller are cast to IPBValue, the form the
		// SQL layer takes.
		for (li_i = 0; li_i < aobj_args.Length; li_i++) {
			lval_args[li_i] = (IPBValue) aobj_args[li_i];
		}
		for (li_i = 0; li_i < aobj_into.Length; li_i++) {
			lval_into[li_i] = (IPBValue) aobj_into[li_i];
			// Each target column gets one output descriptor. a_types gives the data type of each
			// target in the same order as the SELECT list.
			linfo_out[li_i] = new DBOutputVarInfo(false);
		}
		
		// The inner statement combines the fragments with the arguments, and the outer one
		// attaches the output descriptors. The query runs on the application's sqlca, which then
		// holds the SQLCode the callers test.
		DBStatement lstmt = new DBStatement(new DBStatement(as_sql, lval_args), linfo_out);
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt, lval_args, lval_into, a_types, c__traveller.GetCurrentApplication().sqlca);
		
		// The fetched values are copied back into the caller's array, because the caller reads
		// them from there.
		for (li_i = 0; li_i < aobj_into.Length; li_i++) {
			aobj_into[li_i] = lval_into[li_i];
		}
	}
	
	/// <summary>
	/// Doubles every single quote so the text can sit inside a quoted SQL literal. A null value is
	/// returned unchanged.
	/// </summary>
	private PBString of_sql_text(PBString as_value) {
		PBLong ll_pos = PBLong.DefaultValue;
		
		if ((bool) PBSystemFunctions.IsNull(as_value)) {
			return as_value;
		}
		
		// Example: for "it's", Pos finds 3 and Replace gives "it''s". The next search starts at 5,
		// past both quotes, so the inserted quote is not doubled again.
		ll_pos = PBSystemFunctions.Pos(as_value, "'");
		while ((bool) (ll_pos > 0)) {
			as_value = PBSystemFunctions.Replace(as_value, ll_pos, 1, "''");
			ll_pos = PBSystemFunctions.Pos(as_value, "'", (ll_pos + 2));
		}
		
		return as_value;
	}
	
}
