/*
 * Turns a code value for a named field into its display description. For most fields it walks a
 * pair of parallel instance arrays, matching the code array and taking the name at the same index.
 * For a few fields it runs a single-column select through of_select_string, and for others it
 * calls a global helper function. After any branch, a null or empty result falls back to the
 * incoming code, so an unknown code is shown as itself. of_select_string reads the application
 * transaction (sqlca), and some branches check sqlca.SQLCode afterward to decide whether to trust
 * the fetched value.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__nvo_merit_view
{

	/// <summary>
	/// The meaning of a_code_2 depends on the field: it is the request code for request_code and
	/// function_code, the table-name switch for status_code, and the dep code for dep_code.
	/// a_code_3 is read only by the function_code query.
	/// </summary>
	[PBFunction("of_get_code_desc", PBModifier.None, PBFunctionType.Function)]
	public virtual PBString of_get_code_desc(PBString a_field, PBString a_code, PBString a_code_2, PBString a_code_3)
	{
		#region Locals

		// en_count is the 1-based array index for the scans, and en_total holds the numeric vip
		// id.
		PBLong en_count = PBLong.DefaultValue;
		PBLong en_total = PBLong.DefaultValue;
		PBString ls_find_val = PBString.DefaultValue;
		PBString ls_return = PBString.DefaultValue;
		PBString ls_status_code = PBString.DefaultValue;
		PBString ls_fyi_code = PBString.DefaultValue;
		PBString ls_instruct_code = PBString.DefaultValue;

		#endregion

			ls_find_val = a_code;
			ls_fyi_code = a_code_2;
			ls_instruct_code = a_code_3;
	
			// ls_return starts empty so that a field with no matching branch, or a code with no
			// match, reaches the fallback at the end.
			en_count = 0;
			ls_return = "";
			
			if (a_field == new PBString("service_code")) 
			{
				// Lookup Service Description
					en_count = 1;
					// PowerBuilder arrays are 1-based and UpperBound is the last valid index, so
					// an empty array skips the loop. The name array must have an entry at every
					// index where the code array matches.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_service_code))
					{
						ls_status_code = (PBString)this.istr_service_code[en_count];
						// The scan stops at the first match, so if a code appears twice, the first
						// entry's name wins.
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_service_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("request_code")) 
			{
				// Lookup Request Description
					ls_status_code = of_select_string(
						new string[] { "select request_name     from sr_request_types    where service_code = ", "    and request_code = ", " " },
						new IPBValue[] { ls_find_val, ls_fyi_code },
						ls_status_code);
					// Only a zero SQLCode (row fetched) copies the result. A not-found or error
					// status leaves ls_return empty, and the code is returned instead.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						ls_return = ls_status_code;
					}
			}
			else if (a_field == new PBString("function_code")) 
			{
				// Lookup Function Description
					ls_status_code = of_select_string(
						new string[] { "select function_name     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
						new IPBValue[] { ls_find_val, ls_fyi_code, ls_instruct_code },
						ls_status_code);
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
					{
						ls_return = ls_status_code;
					}
					// Blanking a_code here changes the final fallback for this field. An unmatched
					// function code such as "F1" comes back as "" rather than "F1".
					if (PBSystemFunctions.IsNull(ls_return) | ls_return == new PBString(""))
					{
						a_code = "";
					}
			}
			else if (a_field == new PBString("provider_no")) 
			{
				// Lookup Provider Description
					en_count = 1;
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_prov_no))
					{
						ls_status_code = (PBString)this.istr_prov_no[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_prov_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("status_code")) 
			{
				// Lookup Status Description
					if (ls_fyi_code == new PBString("sr_crr_case_dets"))
					{
						// When the caller passes "sr_crr_case_dets" as a_code_2, the status comes
						// from the database, limited to status_type 'C', instead of from the
						// cached status arrays.
						ls_status_code = of_select_string(
							new string[] { "select status_name     from sr_crr_status_codes    where status_code = ", "    and status_type = 'C' " },
							new IPBValue[] { ls_find_val },
							ls_status_code);
						// A null fetch is normalised to "" so that the final null check and the
						// fallback treat it as not found.
						if (PBSystemFunctions.IsNull(ls_status_code))
						{
							ls_status_code = "";
						}
						ls_return = ls_status_code;
					}
					else
					{
						// Any other a_code_2 value, including empty, uses the locally cached
						// status arrays.
						en_count = 1;
						while(en_count <= PBSystemFunctions.UpperBound(this.istr_status_code))
						{
							ls_status_code = (PBString)this.istr_status_code[en_count];
							if (ls_status_code == ls_find_val)
							{
								ls_return = (PBString)this.istr_status_name[en_count];
								break;
							}
							en_count += 1;
						}
					}
			}
			else if (a_field == new PBString("responsible_code") | a_field == new PBString("received_by") | a_field == new PBString("responsible_code_1") | a_field == new PBString("sr_assigned_to_responsible_code"))
			{
				// Lookup Resp_Description in locally stored Dropdown arrays
					en_count = 1;
					// Four different field names all resolve against the same responsible-officer
					// arrays.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_resp_code))
					{
						ls_status_code = (PBString)this.istr_resp_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_resp_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("received_code")) 
			{
				// Lookup Received Description in locally stored Dropdown arrays
					en_count = 1;
					// received_code is looked up in the istr_how / istr_how_name pair.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_how))
					{
						ls_status_code = (PBString)this.istr_how[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_how_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("centre_code")) 
			{
				// Lookup Centre Description in locally stored Dropdown arrays
					en_count = 1;
					// An unmatched centre code such as "X9" leaves ls_return empty, so "X9" itself
					// is returned.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_centre_code))
					{
						ls_status_code = (PBString)this.istr_centre_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_centre_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("div_code") | a_field == new PBString("div_code_1")) 
			{
				// Lookup Division Description in locally stored Dropdown arrays
					en_count = 1;
					// Both div_code and div_code_1 share the division arrays.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_div_code))
					{
						ls_status_code = (PBString)this.istr_div_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_div_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("dep_code") | a_field == new PBString("dep_code_1")) 
			{
				// Lookup dep_name in sr_dep_codes 
					ls_return = of_select_string(
						new string[] { "select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " " },
						new IPBValue[] { ls_find_val, ls_fyi_code },
						ls_return);
			}
			else if (a_field == new PBString("reason_assigned")) 
			{
				// Lookup reason description in locally stored Dropdown arrays
					en_count = 1;
					// reason_assigned uses the istr_assign_code / istr_assign_name pair.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_assign_code))
					{
						ls_status_code = (PBString)this.istr_assign_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_assign_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("outcome_code")) 
			{
				// Lookup outcome description in locally stored Dropdown arrays
					en_count = 1;
					// outcome_code is matched against istr_comp_code and named from
					// istr_comp_name.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_comp_code))
					{
						ls_status_code = (PBString)this.istr_comp_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_comp_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("area_code")) 
			{
				// Lookup Area Description in locally stored Dropdown arrays
					en_count = 1;
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_area_code))
					{
						ls_status_code = (PBString)this.istr_area_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_area_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("language_code")) 
			{
				// Lookup Request Type Description in locally stored Dropdown arrays
					en_count = 1;
					// language_code is resolved through the request-type arrays istr_req_type_code
					// / istr_req_type_desc.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_req_type_code))
					{
						ls_status_code = (PBString)this.istr_req_type_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_req_type_desc[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("member_code")) 
			{
				// Lookup Root Description in locally stored Dropdown arrays
					en_count = 1;
					// member_code is resolved through the istr_root_code / istr_root_name arrays.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_root_code))
					{
						ls_status_code = (PBString)this.istr_root_code[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_root_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("priority_code")) 
			{
				// Lookup Priority Type Description in locally stored Dropdown arrays
					en_count = 1;
					// priority_code uses istr_priority, with names from istr_priority_name.
					while(en_count <= PBSystemFunctions.UpperBound(this.istr_priority))
					{
						ls_status_code = (PBString)this.istr_priority[en_count];
						if (ls_status_code == ls_find_val)
						{
							ls_return = (PBString)this.istr_priority_name[en_count];
							break;
						}
						en_count += 1;
					}
			}
			else if (a_field == new PBString("case_type")) 
			{
				// Case type, officer name, vip name and instruction text come from global
				// functions. Their null results are still caught by the checks after the branches.
				ls_return = c__f_rs_get_case_type.f_rs_get_case_type(ls_find_val);
			}
			else if (a_field == new PBString("case_mgr")) 
			{
				ls_return = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_find_val);
			}
			else if (a_field == new PBString("vip_id")) 
			{
				// The vip id arrives as a string and is converted with Long before the lookup. In
				// PowerBuilder, a non-numeric string converts to 0.
				en_total = PBSystemFunctions.Long(ls_find_val);
				ls_return = c__f_rs_get_vip_name.f_rs_get_vip_name(en_total);
			}
			else if (a_field == new PBString("instruction_code")) 
			{
				ls_return = c__f_rs_get_common_desc.f_rs_get_common_desc(ls_find_val);
			}
			else if (a_field == new PBString("sr_crr_case_dets_status_code")) 
			{
				// This runs the same query as the sr_crr_case_dets path of status_code, but it is
				// selected by field name alone, with no a_code_2 switch.
				ls_status_code = of_select_string(
					new string[] { "select status_name     from sr_crr_status_codes    where status_code = ", "    and status_type = 'C' " },
					new IPBValue[] { ls_find_val },
					ls_status_code);
				if (PBSystemFunctions.IsNull(ls_status_code))
				{
					ls_status_code = "";
				}
				ls_return = ls_status_code;
			}
			
			// Null is cleared first because comparing a null string with "" does not yield true,
			// so the fallback below would otherwise be skipped.
			if (PBSystemFunctions.IsNull(ls_return))
			{
				ls_return = "";
			}
			// An empty description is replaced with the code the caller passed. The function_code
			// branch may have set that code to "".
			if (ls_return == new PBString(""))
			{
				ls_return = a_code;
			}
			
			return ls_return;
	}

	// Runs a single-column select with bound arguments against the application transaction
	private PBString of_select_string(string[] as_sql, IPBValue[] aa_args, PBString as_initial)
	{
		// The single output slot is seeded with as_initial, which is the value returned if the
		// select does not write to it.
		IPBValue[] la_result = new IPBValue[] { as_initial };
		IntPtr lp_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// The text fragments in as_sql alternate with the values in aa_args, so as_sql must hold
		// exactly one more piece than there are arguments. The single DBOutputVarInfo matches the
		// one selected column.
		DBStatement lst_select = new DBStatement(new DBStatement(as_sql, aa_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		// The output is typed as a string and the select runs on the application's sqlca. Callers
		// check sqlca.SQLCode afterward to tell a fetched row from a miss.
		PBSQL.Select(lp_session, lst_select, aa_args, la_result, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		// The first and only slot holds the selected column's value.
		return (PBString)la_result[0];
	}

}
