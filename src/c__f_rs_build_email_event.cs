/*
 * Turns the stored details of one service request into plain-text sections for an email, reading
 * through the application's shared sqlca transaction. The four-argument overload lists
 * user-defined fields. First come those configured for the request's service, request and
 * function, with the values saved on the request. Then come the values entered against each action
 * assigned to the request, each tagged with its action id. The two-argument overload lists events
 * that the d_rs_email_events DataStore retrieves for the request's actions, names and addresses,
 * optionally capped at three. Every cursor loop in both overloads keeps reading until
 * sqlca.SQLCode turns nonzero.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

// f_rs_build_email_event
[PBGroup("f_rs_build_email_event", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_build_email_event : PBFunction_Object
{

	/// <summary>
	/// Builds the "UDF Details" text for request a_request_id. It gathers field definitions from
	/// sr_serv_udf in three passes: service-wide, then request, then function. These go into
	/// parallel 1-based arrays, and each field's value for this request is looked up in sr_req_udf.
	/// The arrays are then emptied and refilled with the values stored in sr_act_udf for every
	/// action in sr_assigned_to. Each of those names is resolved back through sr_serv_udf. Only
	/// entries that have both a name and a value reach the returned string.
	/// </summary>
	[PBFunction("f_rs_build_email_event", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_build_email_event(PBLong a_request_id, PBString a_service, PBString a_request, PBString a_function)
	{
		PBLong	ll_request_id = PBLong.DefaultValue;
		PBLong	ll_row = PBLong.DefaultValue;
		PBLong	ll_count = PBLong.DefaultValue;
		// ll_max_udf is both the number of entries in the parallel UDF arrays and the index of the
		// last one. It is reset to 0 before the action pass reuses the arrays.
		PBLong	ll_max_udf = PBLong.DefaultValue;
		PBLong	ll_action_id = PBLong.DefaultValue;
		// lla_actions holds action ids in fetch order. nullla, and nulllsa further down, are never
		// filled; they are used only to empty other arrays by assignment.
		PBUnboundedLongArray	lla_actions = new PBUnboundedLongArray();
		PBUnboundedLongArray	nullla = new PBUnboundedLongArray();
		// lla_act_id records which action owns each entry of the action pass, at the same index as
		// the other arrays.
		PBUnboundedLongArray	lla_act_id = new PBUnboundedLongArray();
		PBInt	ii_udf_no = PBInt.DefaultValue;
		PBUnboundedIntArray	lia_udf_no = new PBUnboundedIntArray();
		PBUnboundedIntArray	lia_order_no = new PBUnboundedIntArray();
		PBInt	ii_order_no = PBInt.DefaultValue;
		PBString	ls_service = PBString.DefaultValue;
		PBString	ls_request = PBString.DefaultValue;
		PBString	ls_function = PBString.DefaultValue;
		PBString	ls_udf_name = PBString.DefaultValue;
		PBString	ls_udf_type = PBString.DefaultValue;
		PBUnboundedStringArray	lsa_udf_type = new PBUnboundedStringArray();
		// In the configured pass lsa_udf_level holds "S", "R" or "F" for the pass that found the
		// field. In the action pass it holds act_level_ind from sr_act_udf, which chooses the
		// sr_serv_udf scope used to name the field.
		PBUnboundedStringArray	lsa_udf_level = new PBUnboundedStringArray();
		PBUnboundedStringArray	lsa_udf_name = new PBUnboundedStringArray();
		PBUnboundedStringArray	lsa_udf_data_value = new PBUnboundedStringArray();
		PBString	ls_act_level_ind = PBString.DefaultValue;
		PBString	ls_data_value = PBString.DefaultValue;
		PBString	ls_data = PBString.DefaultValue;
		PBString	ls_crlf = new PBString("\r\n");
		PBString	ls_hdr = new PBString("=================================================================");
		DBCursor	cdbc_udfs = null;
		DBCursor	cdbc_udfs_2 = null;
		DBCursor	cdbc_udfs_3 = null;
		PBUnboundedStringArray	nulllsa = new PBUnboundedStringArray();
		DBCursor	cdbc_actions = null;
		DBCursor	cdbc_act_udfs = null;
		IPBValue[]	lva_fetch;
		IPBValue[]	lva_args;
		IPBValue[]	lva_select;

		ls_service = a_service;
		ls_request = a_request;
		ls_function = a_function;
		ll_request_id = a_request_id;

		// This part of the function builds a list of all UDF's
		// that are associated with the service, request and function
		cdbc_udfs = new DBCursor("__DBVARPrefix_c7", new string[]{
			"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
			"    and request_code = '*ALL*'    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "},
			new IPBValue[]{ls_service}, c__traveller.GetCurrentApplication().sqlca);
		// The first pass takes only rows whose request_code and function_code are both '*ALL*',
		// and marks each kept row as level "S".
		PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_udfs);
		// ll_row is primed with 0 so the loop makes its first fetch. After that it holds
		// sqlca.SQLCode, and any nonzero code, whether end of rows or an error, ends the loop
		// without storing that fetch.
		ll_row = (PBLong)new PBInt(0);
		while ((bool)(ll_row == (PBLong)new PBInt(0)))
		{
			lva_fetch = new IPBValue[]{ii_udf_no, ii_order_no, ls_udf_name, ls_udf_type};
			// The fetch fills the four locals through lva_fetch, and the next lines copy the
			// fetched values back out of that array.
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_udfs, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String}, lva_fetch);
			ii_udf_no = (PBInt)lva_fetch[0];
			ii_order_no = (PBInt)lva_fetch[1];
			ls_udf_name = (PBString)lva_fetch[2];
			ls_udf_type = (PBString)lva_fetch[3];
			ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				// The count is raised first, and each array is extended to it and written at that
				// index, so the third kept row fills element 3 of all six arrays. The name gets a
				// trailing colon. The value starts empty so the lookup loop below fetches it.
				ll_max_udf++;
				((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_max_udf)] = ii_udf_no;
				((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_max_udf)] = ii_order_no;
				((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_max_udf)] = ls_udf_type;
				((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_max_udf)] = new PBString("S");
				((PBArray)lsa_udf_name)[lsa_udf_name.Extend((int)ll_max_udf)] = ls_udf_name + new PBString(":");
				((PBArray)lsa_udf_data_value)[lsa_udf_data_value.Extend((int)ll_max_udf)] = new PBString("");
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_udfs);

		// The second pass needs the exact request code with function '*ALL*' and marks rows "R".
		// Its rows are appended after the "S" rows, so order_no sorts only within each pass. A
		// field defined at more than one scope is listed once per scope.
		cdbc_udfs_2 = new DBCursor("__DBVARPrefix_c8", new string[]{
			"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
			"    and request_code = ",
			"    and function_code = '*ALL*'    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "},
			new IPBValue[]{ls_service, ls_request}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_udfs_2);
		ll_row = (PBLong)new PBInt(0);
		while ((bool)(ll_row == (PBLong)new PBInt(0)))
		{
			lva_fetch = new IPBValue[]{ii_udf_no, ii_order_no, ls_udf_name, ls_udf_type};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_udfs_2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String}, lva_fetch);
			ii_udf_no = (PBInt)lva_fetch[0];
			ii_order_no = (PBInt)lva_fetch[1];
			ls_udf_name = (PBString)lva_fetch[2];
			ls_udf_type = (PBString)lva_fetch[3];
			ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				ll_max_udf++;
				((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_max_udf)] = ii_udf_no;
				((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_max_udf)] = ii_order_no;
				((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_max_udf)] = ls_udf_type;
				((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_max_udf)] = new PBString("R");
				((PBArray)lsa_udf_name)[lsa_udf_name.Extend((int)ll_max_udf)] = ls_udf_name + new PBString(":");
				((PBArray)lsa_udf_data_value)[lsa_udf_data_value.Extend((int)ll_max_udf)] = new PBString("");
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_udfs_2);

		// The third pass needs service, request and function codes all to match, and marks rows
		// "F".
		cdbc_udfs_3 = new DBCursor("__DBVARPrefix_c9", new string[]{
			"   select udf_no,order_no,udf_name,udf_type    from sr_serv_udf    where service_code = ",
			"    and request_code = ",
			"    and function_code = ",
			"    and active_ind = 'Y'    and act_level_ind = 'N'    and udf_type not in ('C','E')   order by order_no asc "},
			new IPBValue[]{ls_service, ls_request, ls_function}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_udfs_3);
		ll_row = (PBLong)new PBInt(0);
		while ((bool)(ll_row == (PBLong)new PBInt(0)))
		{
			lva_fetch = new IPBValue[]{ii_udf_no, ii_order_no, ls_udf_name, ls_udf_type};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_udfs_3, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int, PBDataType.Int, PBDataType.String, PBDataType.String}, lva_fetch);
			ii_udf_no = (PBInt)lva_fetch[0];
			ii_order_no = (PBInt)lva_fetch[1];
			ls_udf_name = (PBString)lva_fetch[2];
			ls_udf_type = (PBString)lva_fetch[3];
			ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				ll_max_udf++;
				((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_max_udf)] = ii_udf_no;
				((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_max_udf)] = ii_order_no;
				((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_max_udf)] = ls_udf_type;
				((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_max_udf)] = new PBString("F");
				((PBArray)lsa_udf_name)[lsa_udf_name.Extend((int)ll_max_udf)] = ls_udf_name + new PBString(":");
				((PBArray)lsa_udf_data_value)[lsa_udf_data_value.Extend((int)ll_max_udf)] = new PBString("");
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_udfs_3);

		// Build the UDF comments and values in the email.
		for (ll_count = (PBLong)new PBInt(1) ; (bool)(ll_count <= ll_max_udf) ; ll_count += (PBLong)1)
		{
			// Every value is still empty at this point, so each entry is looked up. The sr_req_udf
			// row must match the request and the entry's order_no, udf_no, level and type.
			if ((bool)((PBString)((PBArray)lsa_udf_data_value)[ll_count] == new PBString("")))
			{
				lva_select = new IPBValue[]{ls_data_value};
				lva_args = new IPBValue[]{ll_request_id, (PBInt)((PBArray)lia_order_no)[ll_count], (PBInt)((PBArray)lia_udf_no)[ll_count], (PBString)((PBArray)lsa_udf_level)[ll_count], (PBString)((PBArray)lsa_udf_type)[ll_count]};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
					"select data_value     from sr_req_udf    where request_id = ",
					" and    order_no = ",
					" and    udf_no = ",
					" and    udf_level = ",
					" and    udf_type = ",
					" "}, lva_args), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), lva_args, lva_select, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_data_value = (PBString)lva_select[0];
				// The value is stored only on SQLCode 0, and a null is turned into "" first. With
				// no matching row the value stays empty, and the entry is dropped from the output
				// below.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					// In PowerBuilder a null operand makes a whole string concatenation null, so
					// nulls are replaced before any value is appended to ls_data.
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data_value))
					{
						ls_data_value = new PBString("");
					}
					((PBArray)lsa_udf_data_value)[ll_count] = ls_data_value;
				}
			}
		}

		// The header is a line of '=' characters, the title and another line. There is no trailing
		// line break, because each entry below starts with one.
		ls_data += ls_hdr + ls_crlf + new PBString("UDF Details") + ls_crlf + ls_hdr;
		for (ll_count = (PBLong)new PBInt(1) ; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)lsa_udf_data_value)) ; ll_count += (PBLong)1)
		{
			ls_data_value = (PBString)((PBArray)lsa_udf_data_value)[ll_count];
			ls_udf_name = (PBString)((PBArray)lsa_udf_name)[ll_count];
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data_value))
			{
				ls_data_value = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name))
			{
				ls_udf_name = new PBString("");
			}
			// Both parts must be non-empty. For example, a name "Colour:" and a value "Red" append
			// a line break and "Colour:Red", with no space, because the colon is already on the
			// name.
			if ((bool)(ls_udf_name != new PBString("") & ls_data_value != new PBString("")))
			{
				ls_data += ls_crlf + ls_udf_name + ls_data_value;
			}
		}

		// Collect the actions assigned to the request and the UDFs entered against them
		ll_count = (PBLong)new PBInt(0);
		// This query has no DISTINCT, so an action listed twice for the request is read twice and
		// its fields are reported twice.
		cdbc_actions = new DBCursor("__DBVARPrefix_c10", new string[]{
			"   select action_id from sr_assigned_to where request_id = ",
			" "},
			new IPBValue[]{ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_actions);
		ll_row = (PBLong)new PBInt(0);
		while ((bool)(ll_row == (PBLong)new PBInt(0)))
		{
			lva_fetch = new IPBValue[]{ll_action_id};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_actions, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lva_fetch);
			ll_action_id = (PBLong)lva_fetch[0];
			ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				// ll_count is reused here as the number of actions found so far.
				ll_count++;
				((PBArray)lla_actions)[lla_actions.Extend((int)ll_count)] = ll_action_id;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_actions);

		// The configured-pass entries are discarded. The count goes to 0 and five arrays are
		// emptied, so the action pass fills them from index 1. lsa_udf_name is not needed, because
		// action-pass names are looked up for each entry below.
		ll_max_udf = (PBLong)new PBInt(0);
		lsa_udf_data_value.AssignFrom(nulllsa);
		lsa_udf_type.AssignFrom(nulllsa);
		lsa_udf_level.AssignFrom(nulllsa);
		lia_udf_no.AssignFrom(nullla);
		lia_order_no.AssignFrom(nullla);
		for (ll_count = (PBLong)new PBInt(1) ; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)lla_actions)) ; ll_count += (PBLong)1)
		{
			ll_action_id = (PBLong)((PBArray)lla_actions)[ll_count];
			// A new cursor is opened and closed for each action. It reads all of that action's UDF
			// rows in the order the database returns them, since the query has no ORDER BY.
			cdbc_act_udfs = new DBCursor("__DBVARPrefix_c11", new string[]{
				"   select data_value,udf_type,udf_no,order_no,act_level_ind    from sr_act_udf where action_id = ",
				" "},
				new IPBValue[]{ll_action_id}, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_act_udfs);
			ll_row = (PBLong)new PBInt(0);
			while ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				lva_fetch = new IPBValue[]{ls_data_value, ls_udf_type, ii_udf_no, ii_order_no, ls_act_level_ind};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_act_udfs, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int, PBDataType.String}, lva_fetch);
				ls_data_value = (PBString)lva_fetch[0];
				ls_udf_type = (PBString)lva_fetch[1];
				ii_udf_no = (PBInt)lva_fetch[2];
				ii_order_no = (PBInt)lva_fetch[3];
				ls_act_level_ind = (PBString)lva_fetch[4];
				ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if ((bool)(ll_row == (PBLong)new PBInt(0)))
				{
					// Each stored row is appended to all five arrays, along with the owning action
					// id in lla_act_id.
					ll_max_udf++;
					((PBArray)lsa_udf_data_value)[lsa_udf_data_value.Extend((int)ll_max_udf)] = ls_data_value;
					((PBArray)lsa_udf_type)[lsa_udf_type.Extend((int)ll_max_udf)] = ls_udf_type;
					((PBArray)lsa_udf_level)[lsa_udf_level.Extend((int)ll_max_udf)] = ls_act_level_ind;
					((PBArray)lia_udf_no)[lia_udf_no.Extend((int)ll_max_udf)] = ii_udf_no;
					((PBArray)lia_order_no)[lia_order_no.Extend((int)ll_max_udf)] = ii_order_no;
					((PBArray)lla_act_id)[lla_act_id.Extend((int)ll_max_udf)] = ll_action_id;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_act_udfs);
		}

		// When the request has no assigned actions, or those actions have no UDF rows, the arrays
		// are empty and this loop adds nothing.
		for (ll_count = (PBLong)new PBInt(1) ; (bool)(ll_count <= PBSystemFunctions.UpperBound((PBAny)lsa_udf_data_value)) ; ll_count += (PBLong)1)
		{
			ls_data_value = (PBString)((PBArray)lsa_udf_data_value)[ll_count];
			ls_act_level_ind = (PBString)((PBArray)lsa_udf_level)[ll_count];
			ii_udf_no = (PBInt)((PBArray)lia_udf_no)[ll_count];
			ii_order_no = (PBInt)((PBArray)lia_order_no)[ll_count];
			ls_udf_type = (PBString)((PBArray)lsa_udf_type)[ll_count];
			ll_action_id = (PBLong)((PBArray)lla_act_id)[ll_count];
			// The level chooses the definition scope. "S" matches the service with '*ALL*' request
			// and function, "R" adds the request code, and "F" adds the function code too. Every
			// branch also matches udf_no, order_no and udf_type, and none filters on active_ind.
			if ((bool)(ls_act_level_ind == new PBString("S")))
			{
				lva_select = new IPBValue[]{ls_udf_name};
				lva_args = new IPBValue[]{ls_service, ii_udf_no, ii_order_no, ls_udf_type};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
					"select udf_name     from sr_serv_udf    where service_code = ",
					"    and request_code = '*ALL*'    and function_code = '*ALL*'    and udf_no = ",
					"    and order_no = ",
					"    and udf_type = ",
					" "}, lva_args), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), lva_args, lva_select, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_udf_name = (PBString)lva_select[0];
			}
			else if ((bool)(ls_act_level_ind == new PBString("R")))
			{
				lva_select = new IPBValue[]{ls_udf_name};
				lva_args = new IPBValue[]{ls_service, ls_request, ii_udf_no, ii_order_no, ls_udf_type};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
					"select udf_name     from sr_serv_udf    where service_code = ",
					"    and request_code = ",
					"    and function_code = '*ALL*'    and udf_no = ",
					"    and order_no = ",
					"    and udf_type = ",
					" "}, lva_args), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), lva_args, lva_select, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_udf_name = (PBString)lva_select[0];
			}
			else if ((bool)(ls_act_level_ind == new PBString("F")))
			{
				lva_select = new IPBValue[]{ls_udf_name};
				lva_args = new IPBValue[]{ls_service, ls_request, ls_function, ii_udf_no, ii_order_no, ls_udf_type};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
					"select udf_name     from sr_serv_udf    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					"    and udf_no = ",
					"    and order_no = ",
					"    and udf_type = ",
					" "}, lva_args), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), lva_args, lva_select, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_udf_name = (PBString)lva_select[0];
			}
			// A nonzero SQLCode blanks the name, whether no definition matched or the select
			// failed, so that entry is left out.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
			{
				ls_udf_name = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data_value))
			{
				ls_data_value = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_name))
			{
				ls_udf_name = new PBString("");
			}
			// For example, name "Colour", value "Red" and action 57 append a line break and
			// "Colour: Red (Action: 57)". Names fetched here have no colon, so ": " is added.
			if ((bool)(ls_udf_name != new PBString("") & ls_data_value != new PBString("")))
			{
				ls_data += ls_crlf + ls_udf_name + new PBString(": ") + ls_data_value + new PBString(" (Action: ") + PBSystemFunctions.String((PBAny)ll_action_id) + new PBString(")");
			}
		}

		// The result is the header, the configured-field lines and the action-field lines in that
		// order.
		return ls_data;
	}

	/// <summary>
	/// Builds the "Events" text for request a_request_id. It collects the request's distinct action
	/// ids, name ids and address ids. Each list goes with an indicator into the d_rs_email_events
	/// retrieval, along with the request id and "R". Each retrieved row produces a two-line entry.
	/// When a_email_type is "Y", only the first three rows are written.
	/// </summary>
	[PBFunction("f_rs_build_email_event", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_build_email_event(PBLong a_request_id, PBString a_email_type)
	{
		PBDataStore	lds_events = null;
		PBLong	ll_request_id = PBLong.DefaultValue;
		PBLong	ll_row = PBLong.DefaultValue;
		PBLong	ll_count = PBLong.DefaultValue;
		PBUnboundedLongArray	lla_actions = new PBUnboundedLongArray();
		// ll_found counts the ids in the list being built, and it is reset to 0 before each of the
		// three cursors.
		PBLong	ll_found = PBLong.DefaultValue;
		PBLong	ll_retrieved_count = PBLong.DefaultValue;
		// ll_action_id is the fetch target for all three cursors, so it also carries name ids and
		// address ids.
		PBLong	ll_action_id = PBLong.DefaultValue;
		PBUnboundedLongArray	lla_names = new PBUnboundedLongArray();
		PBUnboundedLongArray	lla_addrs = new PBUnboundedLongArray();
		PBString	ls_object_type = PBString.DefaultValue;
		PBString	ls_contact_ind = PBString.DefaultValue;
		PBString	ls_addr_ind = PBString.DefaultValue;
		PBString	ls_email_type = PBString.DefaultValue;
		PBString	ls_event_type = PBString.DefaultValue;
		PBString	ls_event_desc = PBString.DefaultValue;
		PBString	ls_off_code = PBString.DefaultValue;
		PBString	ls_off_name = PBString.DefaultValue;
		PBString	ls_event_date = PBString.DefaultValue;
		PBString	ls_data = PBString.DefaultValue;
		PBString	ls_crlf = new PBString("\r\n");
		PBString	ls_dashes = new PBString("------------------------------------------------");
		PBDateTime	ldt_date = PBDateTime.DefaultValue;
		DBCursor	cdbc_actions = null;
		DBCursor	cdbc_names = null;
		DBCursor	cdbc_addrs = null;
		IPBValue[]	lva_fetch;

		ls_email_type = a_email_type;
		ll_request_id = a_request_id;
		ll_found = (PBLong)new PBInt(0);

		// DISTINCT means each action id enters lla_actions once.
		cdbc_actions = new DBCursor("__DBVARPrefix_c1", new string[]{
			"   select distinct (action_id)   from sr_assigned_to where request_id = ",
			" "},
			new IPBValue[]{ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_actions);
		ll_row = (PBLong)new PBInt(0);
		while ((bool)(ll_row == (PBLong)new PBInt(0)))
		{
			lva_fetch = new IPBValue[]{ll_action_id};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_actions, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lva_fetch);
			ll_action_id = (PBLong)lva_fetch[0];
			ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				ll_found++;
				((PBArray)lla_actions)[lla_actions.Extend((int)ll_found)] = ll_action_id;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_actions);

		// With no actions, the list gets a single 0 and the indicator is empty; otherwise the
		// indicator is "A". The 0 keeps the array argument non-empty, and only the indicator tells
		// the retrieval whether real actions exist.
		if ((bool)(PBSystemFunctions.UpperBound((PBAny)lla_actions) == (PBLong)new PBInt(0)))
		{
			((PBArray)lla_actions)[lla_actions.Extend(1)] = (PBLong)new PBInt(0);
			ls_object_type = new PBString("");
		}
		else
		{
			ls_object_type = new PBString("A");
		}

		ll_found = (PBLong)new PBInt(0);

		// Name ids follow the same pattern, with a 0 placeholder and an empty indicator when there
		// are none, or "N" otherwise.
		cdbc_names = new DBCursor("__DBVARPrefix_c2", new string[]{
			"   select distinct (name_id)   from sr_req_names where request_id = ",
			" "},
			new IPBValue[]{ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_names);
		ll_row = (PBLong)new PBInt(0);
		while ((bool)(ll_row == (PBLong)new PBInt(0)))
		{
			lva_fetch = new IPBValue[]{ll_action_id};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_names, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lva_fetch);
			ll_action_id = (PBLong)lva_fetch[0];
			ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				ll_found++;
				((PBArray)lla_names)[lla_names.Extend((int)ll_found)] = ll_action_id;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_names);

		// This check works because UpperBound of a never-extended unbounded array is 0.
		if ((bool)(PBSystemFunctions.UpperBound((PBAny)lla_names) == (PBLong)new PBInt(0)))
		{
			((PBArray)lla_names)[lla_names.Extend(1)] = (PBLong)new PBInt(0);
			ls_contact_ind = new PBString("");
		}
		else
		{
			ls_contact_ind = new PBString("N");
		}

		ll_found = (PBLong)new PBInt(0);

		// Address ids follow the same pattern, with indicator "P" when at least one exists.
		cdbc_addrs = new DBCursor("__DBVARPrefix_c3", new string[]{
			"   select distinct (address_id)   from sr_req_addrs where request_id = ",
			" "},
			new IPBValue[]{ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, cdbc_addrs);
		ll_row = (PBLong)new PBInt(0);
		while ((bool)(ll_row == (PBLong)new PBInt(0)))
		{
			lva_fetch = new IPBValue[]{ll_action_id};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, cdbc_addrs, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lva_fetch);
			ll_action_id = (PBLong)lva_fetch[0];
			ll_row = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_row == (PBLong)new PBInt(0)))
			{
				ll_found++;
				((PBArray)lla_addrs)[lla_addrs.Extend((int)ll_found)] = ll_action_id;
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, cdbc_addrs);

		if ((bool)(PBSystemFunctions.UpperBound((PBAny)lla_addrs) == (PBLong)new PBInt(0)))
		{
			((PBArray)lla_addrs)[lla_addrs.Extend(1)] = (PBLong)new PBInt(0);
			ls_addr_ind = new PBString("");
		}
		else
		{
			ls_addr_ind = new PBString("P");
		}

		// The DataStore is created in the current session, given its DataObject and bound to
		// sqlca, and all of this has to happen before Retrieve.
		lds_events = (PBDataStore)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBDataStore));
		lds_events.DataObject = new PBString("d_rs_email_events");
		lds_events.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// The argument order is: request id, "R", action ids, action indicator, name ids, contact
		// indicator, address ids, address indicator. It must match the retrieval arguments of
		// d_rs_email_events.
		ll_retrieved_count = lds_events.Retrieve((PBAny)ll_request_id, new PBAny[]{(PBAny)new PBString("R"), (PBAny)lla_actions, (PBAny)ls_object_type, (PBAny)lla_names, (PBAny)ls_contact_ind, (PBAny)lla_addrs, (PBAny)ls_addr_ind});
		// The "Events" heading, framed by dashed lines, is appended even when no rows come back.
		ls_data += ls_crlf + ls_dashes + ls_crlf + new PBString("Events") + ls_crlf + ls_dashes + ls_crlf;
		// The loop bound comes from the rows the DataStore actually holds, not from Retrieve's
		// return value.
		ll_retrieved_count = lds_events.RowCount();
		if ((bool)(ll_retrieved_count > (PBLong)new PBInt(0)))
		{
			// For example, with 7 rows and a_email_type "Y", only rows 1 to 3 are written; any
			// other type writes all 7. Which rows come first depends on the DataObject's own
			// ordering.
			if ((bool)(ls_email_type == new PBString("Y") & ll_retrieved_count > (PBLong)new PBInt(3)))
			{
				ll_retrieved_count = (PBLong)new PBInt(3);
			}
			for (ll_count = (PBLong)new PBInt(1) ; (bool)(ll_count <= ll_retrieved_count) ; ll_count += (PBLong)1)
			{
				// Each column is read by name for row ll_count of the DataStore.
				ldt_date = (PBDateTime)((PBExtObject)lds_events.Object)[new PBString("event_datetime"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				ls_event_type = (PBString)((PBExtObject)lds_events.Object)[new PBString("event_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				ls_off_code = (PBString)((PBExtObject)lds_events.Object)[new PBString("responsible_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				ls_event_desc = (PBString)((PBExtObject)lds_events.Object)[new PBString("event_desc"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_count}), PBBoolean.True];
				// The officer's display name is looked up from the row's responsible_code.
				ls_off_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_off_code);
				// The format puts two spaces between the date and the time and ends with an AM or
				// PM marker.
				ls_event_date = PBSystemFunctions.String((PBAny)ldt_date, new PBString("dd/mm/yyyy  hh:mm AM/PM"));
				// Nulls become "" because a null operand would make the concatenations below null
				// and erase everything already in ls_data.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_event_date))
				{
					ls_event_date = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_event_type))
				{
					ls_event_type = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_off_name))
				{
					ls_off_name = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_event_desc))
				{
					ls_event_desc = new PBString("");
				}
				// The first line gives date, type and officer, with a trailing space. The second
				// gives the description, followed by a blank line that separates this entry from
				// the next.
				ls_data += new PBString("Event Date:") + ls_event_date + new PBString(" Event Type:") + ls_event_type + new PBString(" Event Officer:") + ls_off_name + new PBString(" ");
				ls_data += new PBString("\r\n") + new PBString("Event Description:") + ls_event_desc + ls_crlf + ls_crlf;
			}
		}

		// The heading is returned even when no event rows were retrieved.
		return ls_data;
	}

	public c__f_rs_build_email_event()
	{
	}
}
