/*
 * Creates empty user-defined-field rows for one action. It reads the action's request and its
 * assigned reason and outcome, then the request's service, request and function codes, and the
 * override flag that decides whether the function code narrows the search. A cursor then gathers
 * the active field definitions that match those codes, or the '*ALL*' wildcard, into parallel
 * arrays. After the cursor is closed, each definition whose required reason and completion codes
 * fit the action becomes one sr_act_udf row, and each row is committed separately.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
[PBGroup("f_rs_create_act_udfs", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_create_act_udfs : PBFunction_Object
{
	[PBFunction("f_rs_create_act_udfs", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static void f_rs_create_act_udfs(PBLong a_key_id)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_upper = PBLong.DefaultValue;
		PBLong ll_udf_no = PBLong.DefaultValue;
		PBUnboundedLongArray la_udf_no = new PBUnboundedLongArray();
		PBLong ll_order_no = PBLong.DefaultValue;
		PBLong ll_action_id = PBLong.DefaultValue;
		PBLong ll_request_id = PBLong.DefaultValue;
		PBUnboundedLongArray la_order_no = new PBUnboundedLongArray();
		PBString ls_level_ind = PBString.DefaultValue;
		PBString ls_data_value = PBString.DefaultValue;
		PBString ls_udf_type = PBString.DefaultValue;
		PBUnboundedStringArray la_reqd_code = new PBUnboundedStringArray();
		PBUnboundedStringArray la_comp_code = new PBUnboundedStringArray();
		PBUnboundedStringArray la_udf_type = new PBUnboundedStringArray();
		PBUnboundedStringArray la_level_ind = new PBUnboundedStringArray();
		PBString ls_act_reqd_code = PBString.DefaultValue;
		PBString ls_act_comp_code = PBString.DefaultValue;
		PBString ls_fetched_type = PBString.DefaultValue;
		PBString service_code = PBString.DefaultValue;
		PBString request_code = PBString.DefaultValue;
		PBString function_code = PBString.DefaultValue;
		PBString ls_reason_assigned = PBString.DefaultValue;
		PBString ls_outcome_code = PBString.DefaultValue;
		PBString oride_ind = PBString.DefaultValue;
		DBCursor csr_udf = null;
		// The key passed in is the action id, used both for the lookups and as action_id on every
		// inserted row.
		ll_action_id = a_key_id;
		// Every inserted row gets this empty data_value.
		ls_data_value = new PBString("");
		// "Y" is bound into the cursor below as the filter for both act_level_ind and active_ind.
		// The variable is later reused to hold each definition's level letter.
		ls_level_ind = new PBString("Y");
		IPBValue[] assigned = new IPBValue[] {ll_request_id, ls_reason_assigned, ls_outcome_code};
		// The reason and outcome read here are matched against each definition's required and
		// completion codes in the second loop.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select request_id,reason_assigned,outcome_code     from sr_assigned_to    where action_id = ", " "}, new IPBValue[] {ll_action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_action_id}, assigned, new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ll_request_id = (PBLong) assigned[0];
		ls_reason_assigned = (PBString) assigned[1];
		ls_outcome_code = (PBString) assigned[2];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		IPBValue[] codes = new IPBValue[] {service_code, request_code, function_code};
		// The request_id from the previous select picks the three codes that drive the cursor
		// filter.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {ll_request_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ll_request_id}, codes, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		service_code = (PBString) codes[0];
		request_code = (PBString) codes[1];
		function_code = (PBString) codes[2];
		ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// A null or empty function code means there is no function to override with, so the flag
		// is forced to "N".
		if ((bool)(PBSystemFunctions.IsNull((PBAny) function_code) | function_code == new PBString("")))
		{
			function_code = new PBString("");
			oride_ind = new PBString("N");
		}
		else
		{
			IPBValue[] oride = new IPBValue[] {oride_ind};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {service_code, request_code, function_code}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code}, oride, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			oride_ind = (PBString) oride[0];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A missing or empty override flag counts as "N".
			if ((bool)(PBSystemFunctions.IsNull((PBAny) oride_ind) | oride_ind == new PBString("")))
			{
				oride_ind = new PBString("N");
			}
		}
		// Without an override the function code is cleared. For example, function "F1" with flag
		// "N" makes the cursor match only definitions whose function_code is '' or '*ALL*'.
		if ((bool)(oride_ind == new PBString("N")))
		{
			function_code = new PBString("");
		}
		// ll_count counts the fetched rows and is the 1-based index shared by all five arrays.
		ll_count = (PBLong) new PBInt(0);
		// Besides the definition fields, the cursor returns each row's own service, request and
		// function codes. These feed the level classification.
		csr_udf = new DBCursor("__DBVARPrefix_c1", new string[] {"   select udf_no,act_reqd_code,act_comp_code,order_no,udf_type,service_code,request_code,function_code    from sr_serv_udf    where service_code = ", "    and (request_code = ", " or request_code = '*ALL*')   and (function_code = ", " or function_code = '*ALL*')   and act_level_ind = ", "    and active_ind = ", " "}, new IPBValue[] {service_code, request_code, function_code, ls_level_ind, ls_level_ind}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, csr_udf);
		// The status is primed to 0 so the loop runs at least once. It ends on the first fetch
		// with a non-zero SQLCode, which is end of data or an error.
		ll_sqlcode = (PBLong) new PBInt(0);
		while ((bool)(ll_sqlcode == (PBLong) new PBInt(0)))
		{
			// Each fetch overwrites service_code, request_code and function_code with the row's
			// values, which may be '*ALL*'.
			IPBValue[] row = new IPBValue[] {ll_udf_no, ls_act_reqd_code, ls_act_comp_code, ll_order_no, ls_fetched_type, service_code, request_code, function_code};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, csr_udf, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, row);
			ll_udf_no = (PBLong) row[0];
			ls_act_reqd_code = (PBString) row[1];
			ls_act_comp_code = (PBString) row[2];
			ll_order_no = (PBLong) row[3];
			ls_fetched_type = (PBString) row[4];
			service_code = (PBString) row[5];
			request_code = (PBString) row[6];
			function_code = (PBString) row[7];
			ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_sqlcode == (PBLong) new PBInt(0)))
			{
				ll_count += (PBLong) new PBInt(1);
				// All arrays are written at the same index, so entry n of each array describes the
				// same definition.
				la_udf_no[la_udf_no.Extend((int) ll_count)] = ll_udf_no;
				la_order_no[la_order_no.Extend((int) ll_count)] = ll_order_no;
				la_udf_type[la_udf_type.Extend((int) ll_count)] = ls_fetched_type;
				// Null codes are stored as "", which the second loop reads as no restriction.
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_act_reqd_code))
				{
					ls_act_reqd_code = new PBString("");
				}
				la_reqd_code[la_reqd_code.Extend((int) ll_count)] = ls_act_reqd_code;
				if ((bool) PBSystemFunctions.IsNull((PBAny) ls_act_comp_code))
				{
					ls_act_comp_code = new PBString("");
				}
				la_comp_code[la_comp_code.Extend((int) ll_count)] = ls_act_comp_code;
				// The level comes from the wildcard pattern. Both wildcards give "S", only a
				// function wildcard gives "R", and anything else gives "F". For example, request
				// '*ALL*' with function "F1" gives "F".
				if ((bool)(request_code == new PBString("*ALL*") & function_code == new PBString("*ALL*")))
				{
					ls_level_ind = new PBString("S");
				}
				else if ((bool)(function_code == new PBString("*ALL*")))
				{
					ls_level_ind = new PBString("R");
				}
				else
				{
					ls_level_ind = new PBString("F");
				}
				la_level_ind[la_level_ind.Extend((int) ll_count)] = ls_level_ind;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, csr_udf);
		// The upper bound equals the number of rows fetched. With zero rows nothing is inserted.
		ll_upper = PBSystemFunctions.UpperBound((PBAny) la_udf_no);
		if (!(bool)(ll_upper < (PBLong) new PBInt(1)))
		{
			ll_count = (PBLong) new PBInt(0);
			// ll_count is incremented at the top, so the continue statements below still advance
			// the loop.
			while ((bool)(ll_count < ll_upper))
			{
				ll_count += (PBLong) new PBInt(1);
				ll_udf_no = (PBLong) la_udf_no[(int) ll_count];
				ll_order_no = (PBLong) la_order_no[(int) ll_count];
				ls_udf_type = (PBString) la_udf_type[(int) ll_count];
				ls_act_reqd_code = (PBString) la_reqd_code[(int) ll_count];
				ls_act_comp_code = (PBString) la_comp_code[(int) ll_count];
				// An empty required code makes the definition unconditional. Otherwise the reason
				// must match, and a non-empty completion code must also match the outcome. For
				// example, required "R1" and completion "" insert whenever the reason is "R1".
				// Required "R1", completion "C2" and outcome "C3" skip the row.
				if ((bool)(ls_act_reqd_code != new PBString("")))
				{
					if ((bool)(ls_act_reqd_code != ls_reason_assigned))
					{
						continue;
					}
					if ((bool)(ls_act_comp_code != new PBString("")))
					{
						if ((bool)(ls_act_comp_code != ls_outcome_code))
						{
							continue;
						}
					}
				}
				ls_level_ind = (PBString) la_level_ind[(int) ll_count];
				// Autocommit is turned off around the insert and its explicit commit, then turned
				// back on. Rows inserted earlier stay committed even if a later one fails.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_act_udf    (action_id,   order_no,   udf_no,   udf_type,   data_value,   act_level_ind)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, new IPBValue[] {ll_action_id, ll_order_no, ll_udf_no, ls_udf_type, ls_data_value, ls_level_ind}), new IPBValue[] {ll_action_id, ll_order_no, ll_udf_no, ls_udf_type, ls_data_value, ls_level_ind}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// The status read here comes from the commit, not from the insert.
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			}
		}
	}
}
