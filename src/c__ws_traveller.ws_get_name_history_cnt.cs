/*
 * Both methods check the caller's credentials with f_check_login first. If validation fails, its
 * status and message are copied into the returned result and nothing else happens.
 * ws_get_name_history_cnt counts unfinalised requests for a name, taken either from name_id or
 * from the first name_id that matches the name and contact fields. ws_property_lookup hands the
 * work to a name search object. After a successful login, both call PBSQL.Stop on the
 * application's sqlca unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl")]
public partial class c__ws_traveller : PBNonVisualObject
{
    [PBFunction("ws_get_name_history_cnt", PBModifier.None, PBFunctionType.Other)]
public virtual c__name_history_list ws_get_name_history_cnt(PBString user_id, PBString password, PBLong name_id, PBString surname, PBString given_name, PBString telephone, PBString work_phone, PBString mobile_no, PBString email_address)
{
	PBLong ll_status = default, ll_count = default, ll_name_id = default, ll_pos = default;
	PBString ls_message = default;
	PBBoolean lb_validated = default;
	c__login_result lnvo_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	c__name_history_list lnvo_name_history = (c__name_history_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_history_list));
	DBCursor surname_cursor = null;
	
	
	// Only validated, ws_status and ws_message are read from the cloned login result.
	lnvo_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	lb_validated = lnvo_login.validated;
	ll_status = lnvo_login.ws_status;
	ls_message = lnvo_login.ws_message;
	
	// On a failed login, total_count keeps its default and no SQL runs.
	if (lb_validated == false)
	{
		lnvo_name_history.ws_status = ll_status;
		lnvo_name_history.ws_message = ls_message;
	}
	else
	{
		// A positive name_id takes precedence, and all the name and contact arguments are then
		// ignored.
		if (name_id > new PBInt(0))
		{
			IPBValue[] count_into;
			count_into = new IPBValue[1];
			count_into[0] = ll_count;
			// This counts sr_requests rows with finalised_ind 'N' that are joined to this name
			// through sr_req_names. The select writes into count_into rather than into ll_count,
			// so the next line copies the value back.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] { "select count (sr_requests.request_id) " + "   from sr_requests,sr_req_names " + "   where sr_requests.request_id = sr_req_names.request_id " + "   and sr_requests.finalised_ind = 'N' " + "   and sr_req_names.name_id = ", " " }, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { name_id }, count_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			ll_count = (PBLong)count_into[0];
		}
		else
		{
			// Null text arguments become empty strings, so the cursor binds "" instead of null.
			// For example, a null telephone only matches rows whose telephone equals an empty
			// string.
			if (PBSystemFunctions.IsNull(surname))
			{
				surname = new PBString("");
			}
			if (PBSystemFunctions.IsNull(given_name))
			{
				given_name = new PBString("");
			}
			if (PBSystemFunctions.IsNull(telephone))
			{
				telephone = new PBString("");
			}
			if (PBSystemFunctions.IsNull(work_phone))
			{
				work_phone = new PBString("");
			}
			if (PBSystemFunctions.IsNull(mobile_no))
			{
				mobile_no = new PBString("");
			}
			if (PBSystemFunctions.IsNull(email_address))
			{
				email_address = new PBString("");
			}
			// The search runs only when the surname or the given name is non-empty. When both are
			// empty, total_count stays at its default.
			if (surname != new PBString("") | given_name != new PBString(""))
			{
				// The surname and given names are matched without regard to case through upper().
				// The four contact fields must match exactly.
				surname_cursor = new DBCursor("__DBVARPrefix_c1", new[] { "select name_id from sr_new_name " + "   where upper (surname)= upper (", ")" + "   and upper (given_names)= upper (", ")" + "   and telephone = ", " " + "   and work_phone = ", " " + "   and mobile_no = ", " " + "   and email_address = ", " " }, new IPBValue[] { surname, given_name, telephone, work_phone, mobile_no, email_address }, c__traveller.GetCurrentApplication().sqlca);
				if (surname_cursor == null)
				{
					surname_cursor = new DBCursor("__DBVARPrefix_c1", new[] { "select name_id from sr_new_name " + "   where upper (surname)= upper (", ")" + "   and upper (given_names)= upper (", ")" + "   and telephone = ", " " + "   and work_phone = ", " " + "   and mobile_no = ", " " + "   and email_address = ", " " }, new IPBValue[] { surname, given_name, telephone, work_phone, mobile_no, email_address }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, surname_cursor);
				IPBValue[] fetch_into = new IPBValue[] { ll_name_id };
				// Only the first row is fetched, so when several names match, just one name_id is
				// counted.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, surname_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, fetch_into);
				ll_name_id = (PBLong)fetch_into[0];
				PBSQL.Close(PBSession.CurrentSession.rtthis, surname_cursor);
				// A name_id of zero skips the count, and total_count is left at its default.
				if (ll_name_id > new PBInt(0))
				{
					IPBValue[] count_into = new IPBValue[] { ll_count };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] { "select count (sr_requests.request_id) " + "   from sr_requests,sr_req_names " + "   where sr_requests.request_id = sr_req_names.request_id " + "   and sr_requests.finalised_ind = 'N' " + "   and sr_req_names.name_id = ", " " }, new IPBValue[] { ll_name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_name_id }, count_into, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
					ll_count = (PBLong)count_into[0];
				}
			}
		}
		// total_count is set on every validated path, including the ones where no count query ran.
		lnvo_name_history.total_count = ll_count;
		// Pos returns 0 when the substring is absent. For example, a message "Login OK" gives 0,
		// so Stop is called.
		ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		if (ll_pos == new PBInt(0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
	}
	return lnvo_name_history;
}

    [PBFunction("ws_property_lookup", PBModifier.None, PBFunctionType.Other)]
public virtual c__address_lookup_result ws_property_lookup(PBString user_id, PBString password, PBString property_no, PBLong request_id)
{
	PBLong ll_status = default, ll_pos = default;
	PBString ls_message = default;
	PBBoolean lb_validated = default;
	c__nvo_name_search lnvo_name_search = null;
	c__login_result lnvo_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	c__address_lookup_result lnvo_address_lookup = (c__address_lookup_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_result));
	
	
	lnvo_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
	lb_validated = lnvo_login.validated;
	ll_status = lnvo_login.ws_status;
	ls_message = lnvo_login.ws_message;
	
	if (lb_validated == false)
	{
		lnvo_address_lookup.ws_status = ll_status;
		lnvo_address_lookup.ws_message = ls_message;
	}
	else
	{
		// A fresh name search object is created for each call. Its cloned result replaces the
		// pre-created lookup object, so the returned status and message come from
		// of_property_lookup.
		lnvo_name_search = (c__nvo_name_search)this.CreateInstance(typeof(c__nvo_name_search));
		lnvo_address_lookup = PBSystemFunctions.PBClone(lnvo_name_search.of_property_lookup(property_no, request_id));

		// This checks the login message, not the lookup result, to decide whether Stop is called
		// on sqlca.
		ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		if (ll_pos == new PBInt(0))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
	}
	// When validation fails, this is the pre-created object holding only the login status and
	// message.
	return lnvo_address_lookup;
}
}
