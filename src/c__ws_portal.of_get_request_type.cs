/*
 * Builds readable labels for service requests by looking up names in sr_request_types and
 * sr_request_fncts through the application's sqlca transaction, and joins them with the service
 * name into a " - " separated description. It also returns portal notifications for a user. The
 * login result decides whether notes are fetched for the name_id linked to the portal id. At the
 * end the transaction is stopped unless the login message contains "database". Each lookup reads
 * sqlca.SQLCode right after its select, so nothing that touches sqlca may be placed between the
 * query and that read.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_portal : PBNonVisualObject
{
[PBFunctionAttribute("of_get_request_type",PBModifier.Public,PBFunctionType.Function)]
public virtual PBString of_get_request_type(
	PBString a_service_code,
	PBString a_request_code)
{
	PBLong ll_count = new PBLong();
	PBString ls_return = new PBString();
	PBString ls_srf_type = new PBString();
	PBString ls_service_code = new PBString();
	PBString ls_request_code = new PBString();
	
	// Request Type
	ls_return = new PBString("");
	
	// Give service code and request code
	ls_service_code = a_service_code;
	// A null code becomes an empty string, so the select binds "" and the fallback at the else
	// branch returns "" instead of null.
	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_service_code)) ls_service_code = new PBString("");
	
	ls_request_code = a_request_code;
	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_request_code)) ls_request_code = new PBString("");
	
	IPBValue[] param1 = new IPBValue[1];
	param1[0] = (IPBValue)(object)ls_srf_type;
	
	// Embedded select with both codes bound as parameters; the single string column lands in
	// param1[0], which is copied back into ls_srf_type on the next line.
	PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select request_name     from sr_request_types    WHERE service_code = ","    AND request_code = "," "}, new IPBValue[] { (IPBValue)(object)ls_service_code,(IPBValue)(object)ls_request_code} ),new DBOutputVarInfo[] { new DBOutputVarInfo(false)} ), new IPBValue[] { (IPBValue)(object)ls_service_code,(IPBValue)(object)ls_request_code}, param1,new PBDataType[] { PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
	
	ls_srf_type = (PBString)(object)param1[0];
	ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
	
	// SQLCode 0 means a row was found. On 100 (no row) or -1 (error) the request code itself is
	// returned, so request "AB" with no matching row yields "AB".
	if ((bool)(ll_count == (PBLong)new PBInt(0)))
	{
		// The name is trimmed here, while of_get_function_type returns its name untrimmed.
		ls_return = PBSystemFunctions.Trim(ls_srf_type);
	}
	else
	{
		ls_return = ls_request_code;
	}
	
	return ls_return;
	
	
}

[PBFunctionAttribute("of_get_function_type",PBModifier.Public,PBFunctionType.Function)]
public virtual PBString of_get_function_type(
	PBString a_service_code,
	PBString a_request_code,
	PBString a_function_code)
{
	PBLong ll_count = new PBLong();
	PBString ls_return = new PBString();
	PBString ls_srf_type = new PBString();
	
	// A null or empty function code skips the query and returns "". A failed lookup returns null
	// instead.
	if ((bool)(PBSystemFunctions.IsNull((PBAny)a_function_code) | a_function_code == new PBString("")))
	{
		ls_return = new PBString("");
	}
	else
	{
		IPBValue[] param1 = new IPBValue[1];
		param1[0] = (IPBValue)(object)ls_srf_type;
		
		// Same pattern as the request lookup, keyed on all three codes, with the result read from
		// param1[0].
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select function_name     from sr_request_fncts    WHERE service_code = ","    AND request_code = ","    AND function_code = "," "}, new IPBValue[] { (IPBValue)(object)a_service_code,(IPBValue)(object)a_request_code,(IPBValue)(object)a_function_code} ),new DBOutputVarInfo[] { new DBOutputVarInfo(false)} ), new IPBValue[] { (IPBValue)(object)a_service_code,(IPBValue)(object)a_request_code,(IPBValue)(object)a_function_code}, param1,new PBDataType[] { PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		
		ls_srf_type = (PBString)(object)param1[0];
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		if ((bool)(ll_count == (PBLong)new PBInt(0)))
		{
			ls_return = ls_srf_type;
		}
		else
		{
			// Null signals "not found or error". of_get_srf_desc turns it into "" before
			// concatenating.
			ls_return.SetNull();

		}
	}
	
	return ls_return;

}

[PBFunctionAttribute("of_get_srf_desc",PBModifier.Public,PBFunctionType.Function)]
public virtual PBString of_get_srf_desc(
	PBString a_service_code,
	PBString a_request_code,
	PBString a_function_code)
{
	PBString ls_return = new PBString();
	PBString ls_req_type = new PBString();
	PBString ls_fn_type = new PBString();
	PBString ls_service_code = new PBString();
	PBString ls_request_code = new PBString();
	PBString ls_function_code = new PBString();
	PBString ls_svc_type = new PBString();
	
	ls_service_code = a_service_code;
	ls_request_code = a_request_code;
	ls_function_code = a_function_code;
	// A null function code is turned into "", so the check below chooses the two-part description.
	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_function_code)) ls_function_code = new PBString("");
	
	ls_svc_type = of_get_service_type(ls_service_code);
	// Each part is defaulted to "" because concatenating a null PBString would make the whole
	// result null.
	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_svc_type)) ls_svc_type = new PBString("");
	
	ls_req_type = of_get_request_type(ls_service_code,ls_request_code);
	if ((bool)PBSystemFunctions.IsNull((PBAny)ls_req_type)) ls_req_type = new PBString("");
	
	if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("")))
	{
		// Service type "Water" and request "Leak" give "Water - Leak". A missing service type
		// gives " - Leak".
		ls_return = ls_svc_type + new PBString(" - ") + ls_req_type;
	}
	else
	{
		ls_fn_type = of_get_function_type(ls_service_code,ls_request_code,ls_function_code);
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_fn_type)) ls_fn_type = new PBString("");
		
		// Adding function name "Repair" gives "Water - Leak - Repair". A function that is not
		// found leaves a trailing "Water - Leak - ".
		ls_return = ls_svc_type + new PBString(" - ") + ls_req_type + new PBString(" - ") + ls_fn_type;
	}
	
	return ls_return;
}

[PBFunctionAttribute("ws_get_portal_notifications",PBModifier.Public,PBFunctionType.Function)]
public virtual c__customer_notifications ws_get_portal_notifications(
	PBString user_id,
	PBString password)
{
	PBLong ll_name_id = new PBLong();
	PBLong ll_portal_id = new PBLong();
	PBLong ll_count = new PBLong();
	PBLong ll_pos = new PBLong();
	PBString lc_message = new PBString();
	PBString ls_message = new PBString();
	PBString ls_worker = new PBString();
	
	PBBoolean lb_status = new PBBoolean();
	
	c__customer_notifications lds_notifications = (c__customer_notifications)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__customer_notifications));
	
	c__portal_login lnv_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
	
	c__nvo_notes lnv_notes = null;
	
	c__notes_list lds_note_list = (c__notes_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list));
	
	// The login result is cloned, and its fields are copied below. ws_status goes into
	// ll_portal_id, and s_portal_id into lc_message, which is the key used for the customer
	// lookup.
	lnv_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id,password));
	
	// Get login details from the passed method parameters
	lb_status = lnv_login.s_validated;
	ll_portal_id = lnv_login.ws_status;
	ls_message = lnv_login.ws_message;
	ls_worker = lnv_login.s_user_type;
	lc_message = lnv_login.s_portal_id;
	
	// A failed validation or user type "OFFICER" returns only the login message and status, with
	// no note rows.
	if ((bool)(lb_status == new PBBoolean(false) | ls_worker == new PBString("OFFICER")))
	{
		lds_notifications.ws_message = ls_message;
		lds_notifications.ws_status = ll_portal_id;
	}
	else
	{
		// Retrieve Customer
		IPBValue[] param2 = new IPBValue[1];
		param2[0] = (IPBValue)(object)ll_name_id;
		
		// Maps the portal id to the customer's name_id in sr_portal_user.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select name_id     from sr_portal_user    where portal_id = "," "}, new IPBValue[] { (IPBValue)(object)lc_message} ),new DBOutputVarInfo[] { new DBOutputVarInfo(false)} ), new IPBValue[] { (IPBValue)(object)lc_message}, param2,new PBDataType[] { PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		
		ll_name_id = (PBLong)(object)param2[0];
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		lnv_notes = (c__nvo_notes)CreateInstance(typeof(c__nvo_notes));
		
		// Fetches that customer's portal notes, and the next line copies their rows into
		// notify_dets of the returned object.
		lds_note_list = PBSystemFunctions.PBClone(lnv_notes.uo_get_portal_cust_notifications(ll_name_id));
		
		lds_notifications.notify_dets.AssignFrom(lds_note_list.notes_dets);
	}
	
	// Pos returns 0 when "database" does not occur in the login message. Only then is the sqlca
	// transaction stopped, so a message containing "database" leaves it untouched.
	ll_pos = PBSystemFunctions.Pos(ls_message,new PBString("database"));
	if ((bool)(ll_pos == (PBLong)new PBInt(0)))
	{
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	}
	
	return lds_notifications;
	
	
	
}
}
