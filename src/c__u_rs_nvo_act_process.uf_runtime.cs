/*
 * Works through the dependent actions listed in a request summary structure, one entry at a time.
 * For each entry it loads an action definition from the manual-action table or the request
 * profile, chooses an officer, and works out a response date and time. It then either inserts an
 * assignment row and a completion code, or stops early and returns descriptive values to the
 * caller. All SQL runs through two small static helpers against the application's shared sqlca
 * transaction, whose SQLCode is read straight after each statement to decide the next step.
 * Parameter and service-area defaults are read once before the loop, and every entry reuses them.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	/// <summary>
	/// Signature values for the PBFunctionAttribute on the public method below.
	/// </summary>
	private const PBModifier PB_MODIFIER_PUBLIC = PBModifier.None;
	private const PBFunctionType PB_FUNCTION_TYPE = PBFunctionType.Function;
	/// <summary>
	/// Type tag passed for every integer column in the select type lists below, whatever the
	/// column's own width.
	/// </summary>
	private const PBDataType PBT_INT = PBDataType.ULONG;
	private const PBDataType PBT_STRING = PBDataType.String;
	private const DBFetchDirection PB_FETCH_DIRECTION = DBFetchDirection.Next;

	/// <summary>
	/// Returns the runtime handle held by the current web session. Every PBSQL call in this class
	/// takes it as its first argument.
	/// </summary>
	private static System.IntPtr uf_runtime()
	{
		return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
	}

	/// <summary>
	/// Runs a singleton select. as_sql holds the text fragments, and a_args holds the values that
	/// go between them, so there is always one more fragment than argument; the select on
	/// sr_service_area, for example, has 6 fragments and 5 values. Results land in a_into, so
	/// callers read them back out of that array rather than from the variables they passed in.
	/// Success or failure is left in sqlca.SQLCode.
	/// </summary>
	private static void uf_embedded_select(string[] as_sql, IPBValue[] a_args, IPBValue[] a_into, PBDataType[] a_types)
	{
		// One output-variable descriptor per target slot, so the descriptor count always equals
		// a_into.Length.
		DBOutputVarInfo[] l_info = new DBOutputVarInfo[a_into.Length];
		for (int li_col = 0; li_col < l_info.Length; li_col++)
		{
			l_info[li_col] = new DBOutputVarInfo(false);
		}
		DBStatement l_statement = new DBStatement(new DBStatement(as_sql, a_args), l_info);
		PBSQL.Select(uf_runtime(), l_statement, a_args, a_into, a_types, c__traveller.GetCurrentApplication().sqlca);
	}

	/// <summary>
	/// Runs an insert built the same way as the select helper, fragments interleaved with a_args,
	/// on the shared sqlca transaction. It returns nothing, so callers check sqlca.SQLCode
	/// afterwards.
	/// </summary>
	private static void uf_embedded_insert(string[] as_sql, IPBValue[] a_args)
	{
		PBSQL.Insert(uf_runtime(), new DBStatement(as_sql, a_args), a_args, c__traveller.GetCurrentApplication().sqlca);
	}

	/// <summary>
	/// Handles one batch of dependent actions. For an ordinary entry it creates an sr_assigned_to
	/// row and a timer, then moves on to the next entry. The first entry whose method is K, or
	/// whose notify_client is Y, ends the call at once and returns the officer name, task name,
	/// priority name and response time with s_return set to adhoc. Otherwise it returns a fresh
	/// structure, which carries "Failed - " plus the database error text if an assignment insert
	/// failed.
	/// </summary>
	[PBFunctionAttribute("uf_process_dependant_actions_bak", PB_MODIFIER_PUBLIC, PB_FUNCTION_TYPE)]
	public virtual c__st_rs_req_sum uf_process_dependant_actions_bak(c__st_rs_req_sum a_param)
	{

		// variables

		PBLong l_idx=PBLong.DefaultValue;
		PBLong l_return=PBLong.DefaultValue;
		PBLong l_new_actid=PBLong.DefaultValue;
		PBLong l_actid=PBLong.DefaultValue;
		PBUnboundedLongArray la_position=new PBUnboundedLongArray();
		PBLong l_request=PBLong.DefaultValue;
		PBLong l_action=PBLong.DefaultValue;
		PBInt li_position=PBInt.DefaultValue;
		PBInt li_pos_no=PBInt.DefaultValue;
		PBInt li_days=PBInt.DefaultValue;
		PBInt li_hours=PBInt.DefaultValue;
		PBInt li_zero=PBInt.DefaultValue;
		PBInt li_after_position=PBInt.DefaultValue;
		PBInt li_in_id=PBInt.DefaultValue;
		PBInt li_norm_days=PBInt.DefaultValue;
		PBInt li_norm_hrs=PBInt.DefaultValue;
		PBString ls_default_resp=PBString.DefaultValue;
		PBString ls_default_priority=PBString.DefaultValue;
		PBString ls_function_code=PBString.DefaultValue;
		PBString ls_type=PBString.DefaultValue;
		PBString ls_area_officer=PBString.DefaultValue;
		PBString ls_responsible=PBString.DefaultValue;
		PBString ls_assign=PBString.DefaultValue;
		PBString ls_priority=PBString.DefaultValue;
		PBString ls_mail_notify=PBString.DefaultValue;
		PBString ls_incsat=PBString.DefaultValue;
		PBString ls_incsun=PBString.DefaultValue;
		PBString ls_inchol=PBString.DefaultValue;
		PBString ls_incshol=PBString.DefaultValue;
		PBString ls_format=PBString.DefaultValue;
		PBString ls_comments=PBString.DefaultValue;
		PBString ls_notify_client=PBString.DefaultValue;
		PBString ls_acknow=PBString.DefaultValue;
		PBString ls_weekend=PBString.DefaultValue;
		PBString ls_cal=PBString.DefaultValue;
		PBString ls_empty=PBString.DefaultValue;
		PBString ls_space=PBString.DefaultValue;
		PBString ls_change_date=PBString.DefaultValue;
		PBString ls_change_ao=PBString.DefaultValue;
		PBString ls_change_action=PBString.DefaultValue;
		PBString ls_change_priority=PBString.DefaultValue;
		PBString ls_prompt=PBString.DefaultValue;
		PBString ls_skip=PBString.DefaultValue;
		PBString ls_no=PBString.DefaultValue;
		PBString ls_yes=PBString.DefaultValue;
		PBString ls_open=PBString.DefaultValue;
		PBString ls_noresponse=PBString.DefaultValue;
		PBString ls_temp=PBString.DefaultValue;
		PBString ls_assigned=PBString.DefaultValue;
		PBString ls_officer=PBString.DefaultValue;
		PBString ls_reassign=PBString.DefaultValue;
		PBString ls_terminate=PBString.DefaultValue;
		PBString ls_other_officer=PBString.DefaultValue;
		PBString ls_status=PBString.DefaultValue;
		PBString ls_div=PBString.DefaultValue;
		PBString ls_dep=PBString.DefaultValue;
		PBString ls_norm_incsat=PBString.DefaultValue;
		PBString ls_norm_incsun=PBString.DefaultValue;
		PBString ls_norm_inchol=PBString.DefaultValue;
		PBString ls_norm_incshol=PBString.DefaultValue;
		PBString ls_norm_cal=PBString.DefaultValue;
		PBString ls_norm_weekend=PBString.DefaultValue;
		PBString ls_null=PBString.DefaultValue;
		PBString ls_dbms=PBString.DefaultValue;
		PBString ls_comp_function=PBString.DefaultValue;
		PBString ls_comp_service=PBString.DefaultValue;
		PBString ls_error=PBString.DefaultValue;
		PBString ls_priorityname=PBString.DefaultValue;
		PBUnboundedStringArray la_type=new PBUnboundedStringArray();
		PBString ls_service=PBString.DefaultValue;
		PBString ls_request=PBString.DefaultValue;
		PBString ls_func=PBString.DefaultValue;
		PBString ls_oride=PBString.DefaultValue;
		PBString ls_prov=PBString.DefaultValue;
		PBString ls_area=PBString.DefaultValue;
		PBString ls_sarea=PBString.DefaultValue;
		PBString ls_surname=PBString.DefaultValue;
		PBString ls_given=PBString.DefaultValue;
		PBString ls_officer_name=PBString.DefaultValue;
		PBString ls_task=PBString.DefaultValue;
		PBString ls_method=PBString.DefaultValue;
		PBTime ltmt_now=PBTime.DefaultValue;
		PBTime ltmt_timer=PBTime.DefaultValue;
		PBDate ldt_booked=PBDate.DefaultValue;
		PBDate ldt_today=PBDate.DefaultValue;
		PBDateTime ldtm_response=PBDateTime.DefaultValue;
		PBDateTime ldtm_booked=PBDateTime.DefaultValue;
		PBDateTime ldtm_today=PBDateTime.DefaultValue;
		PBDateTime ldtm_now=PBDateTime.DefaultValue;
		PBDateTime ldtm_null=PBDateTime.DefaultValue;
		PBBoolean lb_area_found=PBBoolean.DefaultValue;
		PBBoolean lb_ind=PBBoolean.DefaultValue;
		PBDecimal lc_zero=new PBDecimal(0m,2);
		c__st_rs_req_sum lst_return=(c__st_rs_req_sum)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_sum));
		DBCursor lc_cursor=null;
		IPBValue[] la_into;
		// Column types for the 26-column sr_req_profile select, which the F and R branches share.
		// The order must match their select lists position for position.
		PBDataType[] la_profile_types=new PBDataType[] { PBT_INT, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_INT, PBT_INT, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_INT, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_INT, PBT_STRING, PBT_STRING };

		// Convert the arrays to unbounded arrays

		la_type.AssignFrom(a_param.s_array);
		la_position.AssignFrom(a_param.s_anums);

		// Unpack the parameter

		l_request=a_param.s_request_id;
		l_action=a_param.s_action_id;
		ls_service=a_param.s_service;
		ls_request=a_param.s_request;
		ls_func=a_param.s_function;
		ls_oride=a_param.s_oride;
		ls_prov=a_param.s_prov;
		ls_area=a_param.s_area;
		ls_sarea=a_param.s_sarea;
		// lb_ind becomes true only when the assignment method is K. That routes the entry to the
		// early-return path with no officer name.
		lb_ind=new PBBoolean(false);

		// Process the actions flowing from the parent.
		// Action can be MANUAL (M), FIXED (F) or ROUTED (R)

		la_into=new IPBValue[] { ls_dbms };
		// dbms_type is used later to decide whether a blank function code is stored as a single
		// space or as an empty string.
		uf_embedded_select(new string[] { "select dbms_type     from sr_parameters " }, null, la_into, new PBDataType[] { PBT_STRING });
		ls_dbms=(PBString)la_into[0];

		la_into=new IPBValue[] { ls_default_resp, ls_default_priority };
		uf_embedded_select(new string[] { "select responsible_code,priority_code     from sr_parameters " }, null, la_into, new PBDataType[] { PBT_STRING, PBT_STRING });
		ls_default_resp=(PBString)la_into[0];
		ls_default_priority=(PBString)la_into[1];

		// With override N, service-area and fixed-profile lookups use the catch-all function code
		// *ALL* instead of the request's own function.
		if ((bool)(ls_oride == new PBString("N")))
		{
			ls_function_code=new PBString("*ALL*");
		}
		else
		{
			ls_function_code=ls_func;
		}

		// Defaults of the service area

		la_into=new IPBValue[] { ls_area_officer, li_norm_days, li_norm_hrs, ls_norm_incsat, ls_norm_incsun, ls_norm_inchol, ls_norm_incshol, ls_norm_cal, ls_norm_weekend };
		uf_embedded_select(new string[] { "select action_officer,norm_days,norm_hrs,inc_sat,inc_sun,inc_hols,inc_shols,cal_code,weekend_Ind     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", "    and provider_no = ", " " }, new IPBValue[] { ls_service, ls_request, ls_function_code, ls_area, ls_prov }, la_into, new PBDataType[] { PBT_STRING, PBT_INT, PBT_INT, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING });
		ls_area_officer=(PBString)la_into[0];
		li_norm_days=(PBInt)la_into[1];
		li_norm_hrs=(PBInt)la_into[2];
		ls_norm_incsat=(PBString)la_into[3];
		ls_norm_incsun=(PBString)la_into[4];
		ls_norm_inchol=(PBString)la_into[5];
		ls_norm_incshol=(PBString)la_into[6];
		ls_norm_cal=(PBString)la_into[7];
		ls_norm_weekend=(PBString)la_into[8];
		// A nonzero SQLCode, such as 100 when no service-area row matches, or a null officer
		// counts as no service area. The officer then becomes an empty string, which the C method
		// below relies on.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0) | PBSystemFunctions.IsNull((PBAny)ls_area_officer)))
		{
			ls_area_officer=new PBString("");
			lb_area_found=new PBBoolean(false);
		}
		else
		{
			lb_area_found=new PBBoolean(true);
		}

		// Fixed values for the assignment insert: nulls for the fields left unset, zeros for the
		// counters and amounts, and the Y, N, OPEN and NORESPONSE codes.
		ls_null.SetNull();
		ldtm_null.SetNull();
		li_zero=new PBInt(0);
		lc_zero.AssignFrom(new PBDecimal(0));
		ls_no=new PBString("N");
		ls_yes=new PBString("Y");
		ls_open=new PBString("OPEN");
		ls_noresponse=new PBString("NORESPONSE");

		// An empty position list skips the loop, and the freshly created structure is returned
		// unchanged.
		if ((bool)(PBSystemFunctions.UpperBound((PBAny)la_position) > (PBLong)new PBInt(0)))
		{
			// l_idx runs from 1 to the upper bound, matching PowerBuilder's 1-based arrays.
			for (l_idx=(PBLong)new PBInt(1); (bool)(l_idx <= PBSystemFunctions.UpperBound((PBAny)la_position)); l_idx+=(PBLong)1)
			{
				li_position=(PBInt)(PBLong)((PBArray)la_position)[l_idx];
				ls_type=(PBString)((PBArray)la_type)[l_idx];

				// Manual action

				if ((bool)(ls_type == new PBString("M")))
				{
					// Manual actions are keyed by request id and position. This select does not
					// fetch comments, prompt_for_time or skip_time_taken, so those keep whatever
					// an earlier entry or initialization left.
					la_into=new IPBValue[] { li_pos_no, ls_assign, ls_responsible, ls_mail_notify, ls_priority, li_days, li_hours, ls_incsat, ls_incsun, ls_inchol, ls_format, ls_notify_client, ls_acknow, ls_weekend, li_after_position, ls_incshol, ls_cal, ls_change_date, ls_change_ao, ls_change_action, ls_change_priority, li_in_id };
					uf_embedded_select(new string[] { "select position_no,assign_code,responsible_code,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no     from sr_req_manual_act    where request_id = ", "    and position_no = ", " " }, new IPBValue[] { l_request, li_position }, la_into, new PBDataType[] { PBT_INT, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_INT, PBT_INT, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_INT, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_INT });
					li_pos_no=(PBInt)la_into[0];
					ls_assign=(PBString)la_into[1];
					ls_responsible=(PBString)la_into[2];
					ls_mail_notify=(PBString)la_into[3];
					ls_priority=(PBString)la_into[4];
					li_days=(PBInt)la_into[5];
					li_hours=(PBInt)la_into[6];
					ls_incsat=(PBString)la_into[7];
					ls_incsun=(PBString)la_into[8];
					ls_inchol=(PBString)la_into[9];
					ls_format=(PBString)la_into[10];
					ls_notify_client=(PBString)la_into[11];
					ls_acknow=(PBString)la_into[12];
					ls_weekend=(PBString)la_into[13];
					li_after_position=(PBInt)la_into[14];
					ls_incshol=(PBString)la_into[15];
					ls_cal=(PBString)la_into[16];
					ls_change_date=(PBString)la_into[17];
					ls_change_ao=(PBString)la_into[18];
					ls_change_action=(PBString)la_into[19];
					ls_change_priority=(PBString)la_into[20];
					li_in_id=(PBInt)la_into[21];
					l_return=c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}

				// Fixed action from the request profile

				if ((bool)(ls_type == new PBString("F")))
				{
					// The comments column is selected twice, at indexes 3 and 14. Both write
					// ls_comments, and the later read of index 14 is what remains.
					la_into=new IPBValue[] { li_pos_no, ls_assign, ls_responsible, ls_comments, ls_mail_notify, ls_priority, li_days, li_hours, ls_incsat, ls_incsun, ls_inchol, ls_format, ls_notify_client, ls_acknow, ls_comments, ls_weekend, li_after_position, ls_incshol, ls_cal, ls_change_date, ls_change_ao, ls_change_action, ls_change_priority, li_in_id, ls_prompt, ls_skip };
					uf_embedded_select(new string[] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " " }, new IPBValue[] { ls_service, ls_request, ls_function_code, li_position }, la_into, la_profile_types);
					li_pos_no=(PBInt)la_into[0];
					ls_assign=(PBString)la_into[1];
					ls_responsible=(PBString)la_into[2];
					ls_comments=(PBString)la_into[3];
					ls_mail_notify=(PBString)la_into[4];
					ls_priority=(PBString)la_into[5];
					li_days=(PBInt)la_into[6];
					li_hours=(PBInt)la_into[7];
					ls_incsat=(PBString)la_into[8];
					ls_incsun=(PBString)la_into[9];
					ls_inchol=(PBString)la_into[10];
					ls_format=(PBString)la_into[11];
					ls_notify_client=(PBString)la_into[12];
					ls_acknow=(PBString)la_into[13];
					ls_comments=(PBString)la_into[14];
					ls_weekend=(PBString)la_into[15];
					li_after_position=(PBInt)la_into[16];
					ls_incshol=(PBString)la_into[17];
					ls_cal=(PBString)la_into[18];
					ls_change_date=(PBString)la_into[19];
					ls_change_ao=(PBString)la_into[20];
					ls_change_action=(PBString)la_into[21];
					ls_change_priority=(PBString)la_into[22];
					li_in_id=(PBInt)la_into[23];
					ls_prompt=(PBString)la_into[24];
					ls_skip=(PBString)la_into[25];
					l_return=c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}

				// Routed action from the request profile with no function

				if ((bool)(ls_type == new PBString("R")))
				{
					// Routed definitions match a function code that is either empty or a single
					// space. That covers both ways a blank function code is stored, which depend
					// on the DBMS.
					ls_empty=new PBString("");
					ls_space=new PBString(" ");
					la_into=new IPBValue[] { li_pos_no, ls_assign, ls_responsible, ls_comments, ls_mail_notify, ls_priority, li_days, li_hours, ls_incsat, ls_incsun, ls_inchol, ls_format, ls_notify_client, ls_acknow, ls_comments, ls_weekend, li_after_position, ls_incshol, ls_cal, ls_change_date, ls_change_ao, ls_change_action, ls_change_priority, li_in_id, ls_prompt, ls_skip };
					uf_embedded_select(new string[] { "select position_no,assign_code,responsible_code,comments,mail_notify,priority_code,   response_days,response_hrs,include_sat,include_sun,include_hols,   action_format,notify_client,acknowledge_code,comments,weekend_ind,   after_pos_no,include_shols,cal_code,change_booked_date,change_action_officer,change_action_reqd,change_priority,in_id_no,   prompt_for_time,skip_time_taken     from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = ", " or function_code = ", ")   and position_no = ", " " }, new IPBValue[] { ls_service, ls_request, ls_empty, ls_space, li_position }, la_into, la_profile_types);
					li_pos_no=(PBInt)la_into[0];
					ls_assign=(PBString)la_into[1];
					ls_responsible=(PBString)la_into[2];
					ls_comments=(PBString)la_into[3];
					ls_mail_notify=(PBString)la_into[4];
					ls_priority=(PBString)la_into[5];
					li_days=(PBInt)la_into[6];
					li_hours=(PBInt)la_into[7];
					ls_incsat=(PBString)la_into[8];
					ls_incsun=(PBString)la_into[9];
					ls_inchol=(PBString)la_into[10];
					ls_format=(PBString)la_into[11];
					ls_notify_client=(PBString)la_into[12];
					ls_acknow=(PBString)la_into[13];
					ls_comments=(PBString)la_into[14];
					ls_weekend=(PBString)la_into[15];
					li_after_position=(PBInt)la_into[16];
					ls_incshol=(PBString)la_into[17];
					ls_cal=(PBString)la_into[18];
					ls_change_date=(PBString)la_into[19];
					ls_change_ao=(PBString)la_into[20];
					ls_change_action=(PBString)la_into[21];
					ls_change_priority=(PBString)la_into[22];
					li_in_id=(PBInt)la_into[23];
					ls_prompt=(PBString)la_into[24];
					ls_skip=(PBString)la_into[25];
					l_return=c__traveller.GetCurrentApplication().sqlca.SQLCode;
				}

				// Now check the mandatory fields

				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_skip))
				{
					ls_skip=ls_no;
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)li_in_id))
				{
					li_in_id=new PBInt(0);
				}
				// Weekend indicator N with a nonzero in_id switches to O. For example, weekend N
				// with in_id 3 looks up the officer already assigned at position 3 of this
				// request.
				if ((bool)(ls_weekend == new PBString("N") & li_in_id != new PBInt(0)))
				{
					ls_weekend=new PBString("O");
				}

				// Who should we assign it to

				ls_method=ls_weekend;
				if ((bool)(ls_method == new PBString("O")))
				{
					// Takes the first responsible_code assigned at position li_in_id of this
					// request. If the fetch does not return SQLCode 0, it falls back to the
					// request's own responsible_code. The cursor is closed on both paths.
					lc_cursor=new DBCursor("__DBVARPrefix_c3", new string[] { "   select responsible_code    from sr_assigned_to    where request_id = ", "    and position_no = ", " " }, new IPBValue[] { l_request, li_in_id }, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(uf_runtime(), lc_cursor);
					la_into=new IPBValue[] { ls_temp };
					PBSQL.Fetch(uf_runtime(), lc_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, PB_FETCH_DIRECTION), new PBDataType[] { PBT_STRING }, la_into);
					ls_temp=(PBString)la_into[0];
					l_return=c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if ((bool)(l_return == (PBLong)new PBInt(0)))
					{
						ls_assigned=ls_temp;
					}
					else
					{
						la_into=new IPBValue[] { ls_assigned };
						uf_embedded_select(new string[] { "select responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { l_request }, la_into, new PBDataType[] { PBT_STRING });
						ls_assigned=(PBString)la_into[0];
					}
					PBSQL.Close(uf_runtime(), lc_cursor);
				}
				else if ((bool)(ls_method == new PBString("A")))
				{
					la_into=new IPBValue[] { ls_assigned };
					// Method A reuses the officer on the parent action, keyed by the action id
					// from the parameter.
					uf_embedded_select(new string[] { "select responsible_code     from sr_assigned_to    where action_id = ", " " }, new IPBValue[] { l_action }, la_into, new PBDataType[] { PBT_STRING });
					ls_assigned=(PBString)la_into[0];
				}
				else if ((bool)(ls_method == new PBString("R")))
				{
					la_into=new IPBValue[] { ls_assigned };
					uf_embedded_select(new string[] { "select responsible_code     from sr_requests    where request_id = ", " " }, new IPBValue[] { l_request }, la_into, new PBDataType[] { PBT_STRING });
					ls_assigned=(PBString)la_into[0];
				}
				else if ((bool)(ls_method == new PBString("I")))
				{
					la_into=new IPBValue[] { ls_assigned };
					uf_embedded_select(new string[] { "select received_by     from sr_requests    where request_id = ", " " }, new IPBValue[] { l_request }, la_into, new PBDataType[] { PBT_STRING });
					ls_assigned=(PBString)la_into[0];
				}
				else if ((bool)(ls_method == new PBString("C")))
				{
					// Method C prefers the service-area officer. That officer is an empty string
					// when no area row was found, and in that case the definition's responsible
					// code is used.
					if ((bool)(ls_area_officer != new PBString("")))
					{
						ls_assigned=ls_area_officer;
					}
					else
					{
						ls_assigned=ls_responsible;
					}
				}
				else if ((bool)(ls_method == new PBString("K")))
				{
					// Method K leaves ls_assigned as it was and only sets the flag. The entry then
					// goes to the early-return branch.
					lb_ind=new PBBoolean(true);
				}
				else
				{
					// Fallback chain for any other method: the definition's responsible code, then
					// the area officer, then the system default. Null, an empty string and a
					// single space all count as blank at each step.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_responsible) | ls_responsible == new PBString("") | ls_responsible == new PBString(" ")))
					{
						if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_area_officer) | ls_area_officer == new PBString("") | ls_area_officer == new PBString(" ")))
						{
							ls_assigned=ls_default_resp;
						}
						else
						{
							ls_assigned=ls_area_officer;
						}
					}
					else
					{
						ls_assigned=ls_responsible;
					}
				}

				// Blank or null priority takes the default from sr_parameters. Blank or null
				// format becomes D.
				if ((bool)(ls_priority == new PBString("") | PBSystemFunctions.IsNull((PBAny)ls_priority)))
				{
					ls_priority=ls_default_priority;
				}
				if ((bool)(ls_format == new PBString("") | PBSystemFunctions.IsNull((PBAny)ls_format)))
				{
					ls_format=new PBString("D");
				}

				// Use the service area timings when defined

				if ((bool)(ls_weekend == new PBString("C")))
				{
					if ((bool)PBSystemFunctions.IsNull((PBAny)li_norm_days))
					{
						li_norm_days=new PBInt(0);
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)li_norm_hrs))
					{
						li_norm_hrs=new PBInt(0);
					}
					if ((bool)(lb_area_found == new PBBoolean(true)))
					{
						if ((bool)(li_norm_days != new PBInt(0) | li_norm_hrs != new PBInt(0)))
						{
							li_days=li_norm_days;
							li_hours=li_norm_hrs;
							ls_incsat=ls_norm_incsat;
							ls_incsun=ls_norm_incsun;
							ls_inchol=ls_norm_inchol;
							ls_incshol=ls_norm_incshol;
							ls_cal=ls_norm_cal;
							ls_weekend=ls_norm_weekend;
						}
					}
				}

				// Calculate the response date and time

				ldt_today=PBSystemFunctions.Today();
				ltmt_timer=PBSystemFunctions.Now();
				ldtm_today=PBSystemFunctions.DateTime((PBAny)ldt_today);
				ldtm_now=PBSystemFunctions.DateTime(ldt_today,ltmt_timer);
				// f_rs_calc_resp_day adds the response days and hours to now, under the inclusion
				// flags, calendar code and weekend indicator chosen above.
				ldtm_response=c__f_rs_calc_resp_day.f_rs_calc_resp_day(ldtm_now,li_days,li_hours,ls_incsat,ls_incsun,ls_inchol,ls_incshol,ls_cal,ls_weekend);
				// The booked date is the response date at midnight. The full response datetime
				// separately supplies booked_time.
				ldt_booked=PBSystemFunctions.Date((PBAny)ldtm_response);
				ldtm_booked=PBSystemFunctions.DateTime((PBAny)ldt_booked);
				ls_temp=PBSystemFunctions.String((PBAny)PBSystemFunctions.Time((PBAny)ldtm_response));
				// If the time part of the response does not render as a valid time, the current
				// time is put on the booked date instead.
				if (!(bool)PBSystemFunctions.IsTime(ls_temp))
				{
					ltmt_now=PBSystemFunctions.Now();
					ldtm_response=PBSystemFunctions.DateTime(ldt_booked,ltmt_now);
				}

				// Check the officer and any reassignment

				ls_officer=c__f_rs_chk_officer.f_rs_chk_officer(ls_assigned);
				ls_reassign=c__f_chk_reassign.f_chk_reassign(l_request,l_action,ls_officer);
				if (!(bool)(ls_reassign == new PBString("")))
				{
					ls_officer=ls_reassign;
				}

				// Reads the final officer's record. div_code and dep_code go into the assignment
				// row, and the surname and given names build the returned officer name.
				la_into=new IPBValue[] { ls_terminate, ls_other_officer, ls_status, ls_div, ls_dep, ls_surname, ls_given };
				uf_embedded_select(new string[] { "select terminate_ind,other_officer,status_ind,div_code,dep_code,   surname,given_names     from sr_responsible    where responsible_code = ", " " }, new IPBValue[] { ls_officer }, la_into, new PBDataType[] { PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING, PBT_STRING });
				ls_terminate=(PBString)la_into[0];
				ls_other_officer=(PBString)la_into[1];
				ls_status=(PBString)la_into[2];
				ls_div=(PBString)la_into[3];
				ls_dep=(PBString)la_into[4];
				ls_surname=(PBString)la_into[5];
				ls_given=(PBString)la_into[6];

				// Ordinary path: the method was not K and the client is not to be notified.
				// Anything else takes the early-return branch below.
				if ((bool)(lb_ind == new PBBoolean(false) & ls_notify_client != new PBString("Y")))
				{
					// Create the assignment

					l_new_actid=c__f_get_action_id.f_get_action_id();
					l_actid=l_new_actid;
					// AutoCommit is switched off so that the insert is committed or rolled back
					// explicitly, based on its SQLCode.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit=new PBBoolean(false);
					// 41 fragments for 40 values: the opening text, 39 comma separators and the
					// closing parenthesis. The value list must follow the column order exactly.
					string[] ls_insert=new string[41];
					ls_insert[0]="insert INTO sr_assigned_to    (request_id,   responsible_code,   assign_date,   assign_time,   reason_assigned,   outcome_code,   outcome_date,   outcome_time,   status_code,   comments,   client_notified,   notified_via,   date_notified,   finalised_ind,   booked_date,   booked_time,   officer_notified,   priority_code,   action_format,   collect_extras,   serial_no,   position_no,   after_pos_no,   amount_held,   in_time_ind,   escalated_ind,   length_no,   width_no,   action_id,   div_code,   dep_code,   taken_hrs,   over_hrs,   under_hrs,   posted_ind,   change_booked_date,   change_action_reqd,   change_action_officer,   change_priority,   skip_time_taken)   VALUES (";
					for (int li_part=1; li_part<40; li_part++)
					{
						ls_insert[li_part]=",   ";
					}
					ls_insert[40]=")";
					// New rows start with outcome NORESPONSE, status OPEN, not finalised and in
					// time. The booked date comes from ldtm_booked and the booked time from
					// ldtm_response.
					uf_embedded_insert(ls_insert, new IPBValue[] { l_request, ls_officer, ldtm_today, ldtm_now, ls_assign, ls_noresponse, ldtm_today, ldtm_now, ls_open, ls_comments, ls_no, ls_null, ldtm_null, ls_no, ldtm_booked, ldtm_response, ls_mail_notify, ls_priority, ls_format, li_zero, ls_null, li_pos_no, li_after_position, lc_zero, ls_yes, ls_no, lc_zero, lc_zero, l_actid, ls_div, ls_dep, li_zero, li_zero, li_zero, ls_no, ls_change_date, ls_change_action, ls_change_ao, ls_change_priority, ls_skip });
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						PBSQL.Commit(uf_runtime(), c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						// On failure the error text is read before the rollback and stored in
						// s_return. The loop still continues with the next entry.
						ls_error=c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(uf_runtime(), c__traveller.GetCurrentApplication().sqlca);
						lst_return.s_return=new PBString("Failed - ") + ls_error;
					}
					// The timer is created after the insert whether it succeeded or not, using the
					// same action id.
					c__f_rs_act_new_timer.f_rs_act_new_timer(l_actid,l_request,ldtm_booked,ldtm_response,ls_assign,ls_service,ls_request,ls_function_code,ls_dbms);

					// Make sure the completion code exists

					if ((bool)(ls_oride == new PBString("N")))
					{
						if ((bool)(ls_dbms == new PBString("O")))
						{
							ls_comp_function=new PBString(" ");
						}
						else
						{
							ls_comp_function=new PBString("");
						}
					}
					else
					{
						ls_comp_function=ls_func;
					}
					la_into=new IPBValue[] { ls_comp_service };
					uf_embedded_select(new string[] { "select service_code     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " " }, new IPBValue[] { ls_service, ls_request, ls_comp_function, ls_assign, ls_noresponse }, la_into, new PBDataType[] { PBT_STRING });
					ls_comp_service=(PBString)la_into[0];
					// SQLCode 100 means no completion code row exists yet. One is inserted with
					// action NORESPONSE, status OPEN and active Y, and committed or rolled back on
					// its own SQLCode.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(100)))
					{
						c__traveller.GetCurrentApplication().sqlca.AutoCommit=new PBBoolean(false);
						uf_embedded_insert(new string[] { "insert into sr_actn_comp_code (service_code,   request_code,   function_code,   assign_code,   action_code,   action_name,   status_code,   active_ind)   values (", ",   ", ",   ", ",   ", ",   ", ",   'Not started yet',   ", ",   'Y')" }, new IPBValue[] { ls_service, ls_request, ls_comp_function, ls_assign, ls_noresponse, ls_open });
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
						{
							PBSQL.Commit(uf_runtime(), c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							PBSQL.Rollback(uf_runtime(), c__traveller.GetCurrentApplication().sqlca);
						}
					}
				}
				else
				{
					// Early-return path. A null or empty notify flag is reported as N.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_notify_client) | ls_notify_client == new PBString("")))
					{
						ls_notify_client=new PBString("N");
					}
					if ((bool)(lb_ind == new PBBoolean(false)))
					{
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
						{
							ls_surname=new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given))
						{
							ls_given=new PBString("");
						}
						// The name is the surname and given names joined by a space and trimmed,
						// after nulls are turned into empty strings. For example, surname X with a
						// null given name gives X.
						ls_officer_name=PBSystemFunctions.Trim(ls_surname + new PBString(" ") + ls_given);
					}
					else
					{
						ls_officer_name=new PBString("");
					}

					// Get the descriptions

					la_into=new IPBValue[] { ls_task };
					// Looks up the display names for the task and the priority. These are only
					// read here, for the returned structure.
					uf_embedded_select(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " }, new IPBValue[] { ls_assign }, la_into, new PBDataType[] { PBT_STRING });
					ls_task=(PBString)la_into[0];

					la_into=new IPBValue[] { ls_priorityname };
					uf_embedded_select(new string[] { "select priority_name     from sr_priority_codes    where priority_code = ", " " }, new IPBValue[] { ls_priority }, la_into, new PBDataType[] { PBT_STRING });
					ls_priorityname=(PBString)la_into[0];

					// Return Values

					lst_return.s_request_id=l_request;
					lst_return.s_action_id=l_action;
					lst_return.s_anums.AssignFrom(la_position);
					lst_return.s_array.AssignFrom(la_type);
					lst_return.s_officer=ls_officer_name;
					lst_return.s_task=ls_task;
					lst_return.s_datetime=ldtm_response;
					lst_return.s_position=li_position;
					lst_return.s_flag=ls_notify_client;
					lst_return.s_priority=ls_priorityname;
					lst_return.s_return=new PBString("adhoc");
					return lst_return;
				}
			}
		}
		// Reached after every entry has been handled on the ordinary path. The structure carries
		// only s_return, which is set if an assignment insert failed.
		return lst_return;
	}
}
