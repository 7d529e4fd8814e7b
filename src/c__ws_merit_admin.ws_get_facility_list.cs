/*
 * Two public functions of this partial class each check a user id and password through
 * f_check_login and return a list object. When the login fails, the list carries only the status
 * code and message from the login check. When it succeeds, rows are read one at a time from a
 * cursor on the application's shared sqlca transaction, and each row is added to the list as a
 * separate detail entry. In both cases, a login message containing "database" makes the function
 * call PBSQL.Stop on sqlca before returning.
 */
using Sybase.PowerBuilder;
using System;
using Sybase.PowerBuilder.DB;
public partial class c__ws_merit_admin: Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns the list of active facilities sorted by name, or an empty list with the login status
	/// and message when the credentials are rejected. The facility_det array is filled only on the
	/// success path.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_facility_list",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__facility_list ws_get_facility_list (Sybase.PowerBuilder.PBString user_id,Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong status_code = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong idx = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong a_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		// The a_ variables hold the current fetched row. Each fetch overwrites them, and they are
		// then copied into the shared details object.
		Sybase.PowerBuilder.PBLong a_facility_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong a_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString a_facility_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString a_facility_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString a_facility_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_message_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_ret = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__facility_list ws_list = (c__facility_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__facility_list ) );
		c__facility_list_det details = (c__facility_list_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__facility_list_det ) );
		c__login_result lstr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__login_result ) );
		Sybase.PowerBuilder.DB.DBCursor cur_facility = null;
		// The login result is cloned, and its validated flag, status and message drive the rest of
		// the function. The message is kept for the "database" check at the end, which runs
		// whether or not login succeeded.
		lstr_result = PBSystemFunctions.PBClone( c__f_check_login.f_check_login(user_id,password) );
		lb_ret = lstr_result.validated;
		status_code = lstr_result.ws_status;
		ls_message_text = lstr_result.ws_message;
		
		if( lb_ret == new Sybase.PowerBuilder.PBBoolean(false) )
	{
			// On rejected credentials no query is run, so the caller gets status and message with
			// no facility entries.
			ws_list.ws_status = status_code;
			ws_list.ws_message = ls_message_text;
		}
		else
	{
			// The cursor takes no bound parameters. It joins each active facility to its
			// common-code row of type '37', so the fifth column is that code's description rather
			// than the raw facility_type value.
			cur_facility = new DBCursor("__DBVARPrefix_c1",new string[]
			{"select f.facility_id," +
"f.address_id," +
"f.facility_name," +
"f.facility_no," +
"c.code_desc " +
"   from sr_new_facility f," +
"sr_common_codes c " +
"   where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y' " +
"   order by facility_name "},null,(c__traveller.GetCurrentApplication().sqlca));
			if( cur_facility == null )
		{
				cur_facility = new DBCursor("__DBVARPrefix_c1",new string[]
				{"select f.facility_id," +
"f.address_id," +
"f.facility_name," +
"f.facility_no," +
"c.code_desc " +
"   from sr_new_facility f," +
"sr_common_codes c " +
"   where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y' " +
"   order by facility_name "},null,(c__traveller.GetCurrentApplication().sqlca));
			}
			// The cursor must be opened before the first Fetch and closed after the loop. Both use
			// the same sqlca, whose SQLCode the loop reads.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_facility);
			do
		{
				// Values are passed in and read back by position, so this order must match the
				// select list: id, address id, name, number, then the code description that lands
				// in a_facility_type.
				Sybase.PowerBuilder.IPBValue[] inputValues = {a_facility_id,a_address_id,a_facility_name,a_facility_no,a_facility_type};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_facility, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, inputValues);
				a_facility_id = (Sybase.PowerBuilder.PBLong)inputValues[0];
				a_address_id = (Sybase.PowerBuilder.PBLong)inputValues[1];
				a_facility_name = (Sybase.PowerBuilder.PBString)inputValues[2];
				a_facility_no = (Sybase.PowerBuilder.PBString)inputValues[3];
				a_facility_type = (Sybase.PowerBuilder.PBString)inputValues[4];
				// Only a fetch that sets SQLCode to 0 stores a row. Any nonzero code, whether end
				// of rows or an error, skips the store and ends the do-while. A cursor with no
				// rows therefore leaves the array empty after one fetch.
				if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0) )
			{
					// idx starts at the PBLong default and grows by one per stored row. The first
					// row is stored at index 1 and the second at 2, extending facility_det to that
					// size each time.
					++idx;
					details.facility_id = a_facility_id;
					details.address_id = a_address_id;
					details.facility_name = a_facility_name;
					details.facility_type = a_facility_type;
					// One details object is reused for every row, so each entry is added as a
					// clone of it rather than the object itself.
					details.facility_no = a_facility_no;
		((Sybase.PowerBuilder.PBArray)(ws_list.facility_det))[ws_list.facility_det.Extend((int)idx)] = PBSystemFunctions.PBClone( details );
			}
		} while ( ! ( c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0) ) );
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_facility);
		}
		
		// Pos returns 0 when the text is absent. A message with "database" starting at character 5
		// gives 5, which triggers the Stop call on sqlca.
		a_pos = PBSystemFunctions.Pos( ls_message_text,new Sybase.PowerBuilder.PBString("database") );
		
		if( a_pos != new Sybase.PowerBuilder.PBInt(0) )
	{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (c__traveller.GetCurrentApplication().sqlca));
		}
		return ws_list;
	}
	/// <summary>
	/// Returns the distinct keywords visible to the user's data group, sorted alphabetically. On
	/// rejected credentials it returns only the login status and message, just like
	/// ws_get_facility_list.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_keyword_list",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__keyword_list ws_get_keyword_list (Sybase.PowerBuilder.PBString user_id,Sybase.PowerBuilder.PBString password)
	{
		Sybase.PowerBuilder.PBLong status_code = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong idx = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong a_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString a_keyword = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString a_security_group = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_wb_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_mode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_message_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_ret = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_abling = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__keyword_list ws_list = (c__keyword_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__keyword_list ) );
		c__keyword_details details = (c__keyword_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__keyword_details ) );
		c__login_result lstr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__login_result ) );
		Sybase.PowerBuilder.DB.DBCursor cur_keyword = null;
		// Same login check as in ws_get_facility_list. The message is again kept for the closing
		// "database" test.
		lstr_result = PBSystemFunctions.PBClone( c__f_check_login.f_check_login(user_id,password) );
		lb_ret = lstr_result.validated;
		status_code = lstr_result.ws_status;
		ls_message_text = lstr_result.ws_message;
		
		if( lb_ret == new Sybase.PowerBuilder.PBBoolean(false) )
	{
			ws_list.ws_status = status_code;
			ws_list.ws_message = ls_message_text;
		}
		else
	{
			{
				// Singleton select of the user's security group, matching user_id without regard
				// to case. user_id is bound between the two SQL fragments. If no row matches,
				// a_security_group keeps its default value.
				Sybase.PowerBuilder.IPBValue[] inputValues = {a_security_group};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]
				{
						"select security_group " +
	"    from sr_responsible" +
	"    where upper (user_id)= upper (",
						")"}
				, new Sybase.PowerBuilder.IPBValue[]{user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{user_id}, inputValues, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, (c__traveller.GetCurrentApplication().sqlca));
				a_security_group = (Sybase.PowerBuilder.PBString)inputValues[0];
			}
			
			// wb_code is looked up only when a security group was found, meaning it is neither
			// null nor the empty string. The non-short-circuit | evaluates both tests. When the
			// lookup is skipped, ls_wb_code stays at its default and that value is bound into the
			// keyword cursor.
			if( ! ( PBSystemFunctions.IsNull( (Sybase.PowerBuilder.PBAny)(a_security_group) ) | a_security_group == new Sybase.PowerBuilder.PBString("") ) )
		{
				{
					Sybase.PowerBuilder.IPBValue[] inputValues = {ls_wb_code};
					// The data-group code comes from the SECURITY / DATAGRP function row for this
					// security group.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]
					{
							"select wb_code " +
		"    from sr_sys_funct_data" +
		"    where security_group = ",
							"    and sys_code = 'SECURITY'" +
		"    and function_code = 'DATAGRP' "}
					, new Sybase.PowerBuilder.IPBValue[]{a_security_group}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{a_security_group}, inputValues, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, (c__traveller.GetCurrentApplication().sqlca));
					ls_wb_code = (Sybase.PowerBuilder.PBString)inputValues[0];
				}
			}
			// Checks the TRAVELLER / MAINT / EXCLUDE setting for the security group, and the
			// result is recorded as "Y" or "N" in ls_mode.
			lb_abling = c__f_rs_chk_if_able.f_rs_chk_if_able( new Sybase.PowerBuilder.PBString("TRAVELLER"),new Sybase.PowerBuilder.PBString("MAINT"),new Sybase.PowerBuilder.PBString("EXCLUDE"),a_security_group );
			
			if( lb_abling == new Sybase.PowerBuilder.PBBoolean(true) )
		{
				ls_mode = new Sybase.PowerBuilder.PBString("Y");
			}
			else
		{
				ls_mode = new Sybase.PowerBuilder.PBString("N");
			}
			// ls_wb_code is bound here when the cursor is built, so it must already be set.
			// Although the joins are left outer, the where test on d.data_group drops keywords
			// without a matching sr_data_service row, because a null data_group never equals the
			// bound code.
			cur_keyword = new DBCursor("__DBVARPrefix_c1",new string[]
			{"SELECT DISTINCT k.key_word " +
"   FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code " +
"   left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code " +
"   left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code " +
"   left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code " +
"   where d.data_group = ",
"    order by key_word "},new Sybase.PowerBuilder.IPBValue[]{ls_wb_code},(c__traveller.GetCurrentApplication().sqlca));
			if( cur_keyword == null )
		{
				cur_keyword = new DBCursor("__DBVARPrefix_c1",new string[]
				{"SELECT DISTINCT k.key_word " +
"   FROM sr_keywords k left outer join sr_service_types s on k.service_code = s.service_code " +
"   left outer join sr_request_types r on k.service_code = r.service_code and k.request_code = r.request_code " +
"   left outer join sr_request_fncts f on k.service_code = f.service_code and k.request_code = f.request_code and k.function_code = f.function_code " +
"   left outer join sr_data_service d on k.service_code = d.service_code and k.request_code = d.request_code " +
"   where d.data_group = ",
"    order by key_word "},new Sybase.PowerBuilder.IPBValue[]{ls_wb_code},(c__traveller.GetCurrentApplication().sqlca));
			}
			// Open, fetch-until-nonzero and close follow the same pattern as the facility cursor,
			// with one string column per row.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_keyword);
			do
		{
				Sybase.PowerBuilder.IPBValue[] inputValues = {a_keyword};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_keyword, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, inputValues);
				a_keyword = (Sybase.PowerBuilder.PBString)inputValues[0];
				
				// Each successful fetch stores one keyword at index idx, starting from 1. The
				// first nonzero SQLCode ends the loop without storing.
				if( c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0) )
			{
					++idx;
					details.keyword = a_keyword;
		((Sybase.PowerBuilder.PBArray)(ws_list.keyword_det))[ws_list.keyword_det.Extend((int)idx)] = PBSystemFunctions.PBClone( details );
			}
		} while ( ! ( c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0) ) );
			// The cursor is closed only on the success path, because it is never opened when login
			// fails.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_keyword);
		}
		
		// Same "database" test as in ws_get_facility_list, applied to the login message whether or
		// not the keyword query ran.
		a_pos = PBSystemFunctions.Pos( ls_message_text,new Sybase.PowerBuilder.PBString("database") );
		
		if( a_pos != new Sybase.PowerBuilder.PBInt(0) )
	{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (c__traveller.GetCurrentApplication().sqlca));
		}
		return ws_list;
	}
}
