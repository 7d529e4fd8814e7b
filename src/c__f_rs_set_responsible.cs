/*
 * Picks a responsible officer code and a priority code for a service request by reading several
 * lookup tables through the current application's shared transaction object. The six-argument
 * function gathers candidate codes from request-function, request-type, service-area and parameter
 * rows. It chooses one by fixed precedence, then follows replacement officers while the chosen one
 * is terminated or inactive. Every read goes through the private select helper, and each step
 * checks that object's SQLCode right after its read. The caller's officer is the fallback whenever
 * a step finds nothing usable.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_set_responsible", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_set_responsible: PBFunction_Object
{
	[PBFunction("f_rs_set_responsible", PBModifier.Public, PBFunctionType.Other)]
	public static PBString f_rs_set_responsible(PBString a_officer)
	{
		return PBString.DefaultValue;
	}
	[PBFunction("f_rs_set_responsible", PBModifier.Public, PBFunctionType.Other)]
	public static c__st_rs_code_ret f_rs_set_responsible(PBString a_officer, PBString a_area, PBString a_prov, PBString a_service_code, PBString a_request_code, PBString a_function_code)
	{
	PBLong v_loop = PBLong.DefaultValue;
	PBLong v_sqlcode = PBLong.DefaultValue;
	PBString s_default_officer = PBString.DefaultValue;
	PBString s_param_responsible = PBString.DefaultValue;
	PBString s_area_responsible = PBString.DefaultValue;
	PBString s_oride_ind = PBString.DefaultValue;
	PBString s_request_responsible = PBString.DefaultValue;
	PBString s_responsible = PBString.DefaultValue;
	PBString s_officer = PBString.DefaultValue;
	PBString s_continue = PBString.DefaultValue;
	PBString s_terminate_ind = PBString.DefaultValue;
	PBString s_other_officer = PBString.DefaultValue;
	PBString s_status_ind = PBString.DefaultValue;
	PBString s_ind = PBString.DefaultValue;
	PBString s_internal_ind = PBString.DefaultValue;
	PBString s_request_key = PBString.DefaultValue;
	PBString s_function_key = PBString.DefaultValue;
	PBString s_area = PBString.DefaultValue;
	PBString s_prov = PBString.DefaultValue;
	PBString s_service = PBString.DefaultValue;
	PBString s_request = PBString.DefaultValue;
	PBString s_function = PBString.DefaultValue;
	PBString s_priority = PBString.DefaultValue;
	IPBValue[] v_values;
	// The result structure is created through the current session; at the end s_key1 receives the
	// chosen officer and s_key2 the priority.
	c__st_rs_code_ret st_responsible = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		s_area = a_area;
		s_prov = a_prov;
		s_service = a_service_code;
		s_request = a_request_code;
		s_function = a_function_code;
		s_default_officer = a_officer;

		// Reads the system-wide responsible code, which is used only when no request-level or area
		// code is found; its SQLCode is not checked, and a null or empty value passes that tier on
		// to the caller's officer.
		v_values = new IPBValue[] {s_param_responsible};
		f_select_into(new string[] {"select responsible_code     from sr_parameters "}, null, v_values, PBDataType.String);
		s_param_responsible = (PBString)v_values[0];

		s_request_responsible = new PBString("");
		// These are the defaults before the function-level row is read; the override flag decides
		// below whether the request-type row replaces that row's values.
		s_internal_ind = new PBString("N");
		s_oride_ind = new PBString("N");
		v_values = new IPBValue[] {s_responsible, s_internal_ind, s_oride_ind, s_priority};
		f_select_into(new string[] {"select responsible_code,internal_ind,oride_ind,priority_code     from sr_request_fncts    where service_code = ",
"    and request_code = ",
"    and function_code = ",
" "}, new IPBValue[] {s_service, s_request, s_function}, v_values, PBDataType.String);
		s_responsible = (PBString)v_values[0];
		s_internal_ind = (PBString)v_values[1];
		s_oride_ind = (PBString)v_values[2];
		s_priority = (PBString)v_values[3];
		// A failed or empty read clears the responsible code and treats the request as not
		// internal.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))  
		{
			s_responsible = new PBString("");
			s_internal_ind = new PBString("N");
		}

		// Unless the function row set the override flag to something other than null, N or empty,
		// the request-type row for the service and request replaces the responsible, internal and
		// priority values; with the flag set to Y, for example, this read is skipped.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)s_oride_ind) | s_oride_ind == new PBString("N") | s_oride_ind == new PBString("")))  
		{
			v_values = new IPBValue[] {s_responsible, s_internal_ind, s_priority};
			f_select_into(new string[] {"select responsible_code,internal_ind,priority_code     from sr_request_types    where service_code = ",
"    and request_code = ",
" "}, new IPBValue[] {s_service, s_request}, v_values, PBDataType.String);
			s_responsible = (PBString)v_values[0];
			s_internal_ind = (PBString)v_values[1];
			s_priority = (PBString)v_values[2];
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))  
			{
				s_responsible = new PBString("");
				s_internal_ind = new PBString("N");
			}
		}

		// A null or empty request code makes the area lookup match rows stored under the wildcard
		// key *ALL*.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)s_request) | s_request == new PBString("")))  
		{
			s_request_key = new PBString("*ALL*");
		}
		else
		{
			s_request_key = s_request;
		}
		// The function code keys the area lookup only when it is present and the override flag is
		// set; otherwise the *ALL* row is used, so per-function area rows apply only to overriding
		// functions.
		if ((bool)(PBSystemFunctions.IsNull((PBAny)s_function) | s_function == new PBString("") | PBSystemFunctions.IsNull((PBAny)s_oride_ind) | s_oride_ind == new PBString("N") | s_oride_ind == new PBString("")))  
		{
			s_function_key = new PBString("*ALL*");
		}
		else
		{
			s_function_key = s_function;
		}

		// The area lookup is narrowed by area and provider as well as by the service, request and
		// function keys built above.
		v_values = new IPBValue[] {s_area_responsible};
		f_select_into(new string[] {"select responsible_code     from sr_service_area    where service_code = ",
"    and request_code = ",
"    and function_code = ",
"    and area_code = ",
"    and provider_no = ",
" "}, new IPBValue[] {s_service, s_request_key, s_function_key, s_area, s_prov}, v_values, PBDataType.String);
		s_area_responsible = (PBString)v_values[0];
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))  
		{
			s_area_responsible = new PBString("");
		}
		// A null internal flag counts as not internal.
		if ((bool)PBSystemFunctions.IsNull((PBAny)s_internal_ind))  
		{
			s_internal_ind = new PBString("N");
		}
		// Internal requests go to the caller's officer whatever codes were found; otherwise the
		// first non-empty code wins in this order: request-level, request responsible, area,
		// parameter, caller's officer. Example: with an empty request-level code, area code A1 and
		// parameter code P, the officer is A1.
		if ((bool)(s_internal_ind == new PBString("Y")))  
		{
			s_responsible = new PBString("");
			s_officer = s_default_officer;
		}
		else
		{
			if ((bool)(PBSystemFunctions.IsNull((PBAny)s_responsible) | s_responsible == new PBString("")))  
			{
				if ((bool)(PBSystemFunctions.IsNull((PBAny)s_request_responsible) | s_request_responsible == new PBString("")))  
				{
					if ((bool)(PBSystemFunctions.IsNull((PBAny)s_area_responsible) | s_area_responsible == new PBString("")))  
					{
						if ((bool)(PBSystemFunctions.IsNull((PBAny)s_param_responsible) | s_param_responsible == new PBString("")))  
						{
							s_officer = s_default_officer;
						}
						else
						{
							s_officer = s_param_responsible;
						}
					}
					else
					{
						s_officer = s_area_responsible;
					}
				}
				else
				{
					s_officer = s_request_responsible;
				}
			}
			else
			{
				s_officer = s_responsible;
			}
		}

		// Checks the chosen code against the responsible table. A missing row falls back to the
		// caller's officer and an active, non-terminated row is kept. A terminated or inactive row
		// with a replacement switches to that replacement and starts the walk below; one without a
		// replacement falls back.
		v_values = new IPBValue[] {s_terminate_ind, s_other_officer, s_status_ind};
		f_select_into(new string[] {"select terminate_ind,other_officer,status_ind     from sr_responsible    where responsible_code = ",
" "}, new IPBValue[] {s_officer}, v_values, PBDataType.String);
		s_terminate_ind = (PBString)v_values[0];
		s_other_officer = (PBString)v_values[1];
		s_status_ind = (PBString)v_values[2];
		// Y here means a replacement was taken and must itself be checked.
		s_ind = new PBString("Y");
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))  
		{
			s_ind = new PBString("N");
			s_officer = s_default_officer;
		}
		else
		{
			if ((bool)(s_terminate_ind == new PBString("Y") | s_status_ind == new PBString("N")))  
			{
				if ((bool)(PBSystemFunctions.IsNull((PBAny)s_other_officer) | s_other_officer == new PBString("")))  
				{
					s_ind = new PBString("N");
					s_officer = s_default_officer;
				}
				else
				{
					s_officer = s_other_officer;
				}
			}
			else
			{
				s_ind = new PBString("N");
			}
		}
		// Walks the replacement chain, re-reading each new officer. v_loop counts reads; on the
		// tenth read it becomes 10 and the walk stops with the caller's officer, which also ends
		// cycles such as two officers naming each other. A missing row or a dead end falls back
		// the same way, and the first active, non-terminated officer ends the walk.
		if ((bool)(s_ind == new PBString("Y")))  
		{
			s_continue = new PBString("Y");
			v_loop = (PBLong)new PBInt(0);
			do
			{
				v_values = new IPBValue[] {s_terminate_ind, s_other_officer, s_status_ind};
				f_select_into(new string[] {"select terminate_ind,other_officer,status_ind     from sr_responsible    where responsible_code = ",
" "}, new IPBValue[] {s_officer}, v_values, PBDataType.String);
				s_terminate_ind = (PBString)v_values[0];
				s_other_officer = (PBString)v_values[1];
				s_status_ind = (PBString)v_values[2];
				v_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				v_loop += (PBLong)new PBInt(1);
				if ((bool)(v_sqlcode != (PBLong)new PBInt(0) | v_loop > (PBLong)new PBInt(9)))  
				{
					s_continue = new PBString("N");
					s_officer = s_default_officer;
				}
				else
				{
					if ((bool)(s_terminate_ind == new PBString("Y") | s_status_ind == new PBString("N")))  
					{
						if ((bool)(PBSystemFunctions.IsNull((PBAny)s_other_officer) | s_other_officer == new PBString("")))  
						{
							s_continue = new PBString("N");
							s_officer = s_default_officer;
						}
						else
						{
							s_officer = s_other_officer;
						}
					}
					else
					{
						s_continue = new PBString("N");
					}
				}
			}
			while ((bool)(s_continue == new PBString("Y")));
		}
		st_responsible.s_key1 = s_officer;
		st_responsible.s_key2 = s_priority;
		return st_responsible;
	}
	/// <summary>
	/// Runs a single-row select. Every output gets the same data type and a fresh output
	/// descriptor, and the input array is cloned before the call. Results come back by replacing
	/// entries of a_outputs, which is why callers read values back by index. Each caller passes one
	/// more SQL fragment than inputs. Success or failure is left in the application's transaction
	/// SQLCode.
	/// </summary>
	private static void f_select_into(string[] a_sql, IPBValue[] a_inputs, IPBValue[] a_outputs, PBDataType a_type)
	{
	IntPtr v_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
	DBOutputVarInfo[] v_output_info = new DBOutputVarInfo[a_outputs.Length];
	PBDataType[] v_types = new PBDataType[a_outputs.Length];
	IPBValue[] v_inputs = null;
	int v_index;
		for (v_index = 0; v_index < a_outputs.Length; v_index++)
		{
			v_output_info[v_index] = new DBOutputVarInfo(false);
			v_types[v_index] = a_type;
		}
		if (a_inputs != null)
		{
			v_inputs = (IPBValue[])a_inputs.Clone();
		}
		DBStatement v_statement = new DBStatement(new DBStatement(a_sql, a_inputs), v_output_info);
		PBSQL.Select(v_handle, v_statement, v_inputs, a_outputs, v_types, c__traveller.GetCurrentApplication().sqlca);
	}
	public c__f_rs_set_responsible()
	{

	}
}
