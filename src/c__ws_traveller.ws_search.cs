/*
 * Two public web service functions share one flow. Each checks the caller through f_check_login
 * and rejects a null or empty search parameter with status -1. Otherwise it hands the parameter to
 * a search or property-rating object and returns a status and message in a freshly created result.
 * After a good login, each stops the application's SQLCA transaction unless the login message
 * contains "database". After a failed login, the login's own status and message are returned
 * unchanged.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject {

    [PBFunctionAttribute("ws_search", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__search_list ws_search ( PBString user_id, PBString password, PBString search_param, PBInt search_limit, [PBArrayAttribute(typeof(PBString))] PBUnboundedStringArray search_type) {
        //// Interface:  Traveller
        //// Function :  GET.SEARCH
        //// Object	:	ws_traveller.ws_search
        PBLong ws_status = PBLong.DefaultValue;
        PBLong ret = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__nvo_search traveller_search = null;
        c__login_result login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__search_list list = (c__search_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_list));
        // First confirm user_id and password
        // Call ws_func
        login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login.validated;
        ws_status = login.ws_status;
        ws_message = login.ws_message;
        if (!(bool)(validated == new PBBoolean(false)))
        {
            // With an empty or null parameter the search never runs, and the login status is
            // dropped in favour of -1.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)search_param) | search_param == new PBString("")))
            {
                list.ws_status = -1;
                list.ws_message = @"Error - No search parameter supplied";
            }
            else
            {
                // call search
                traveller_search = (c__nvo_search)CreateInstance(typeof(c__nvo_search));
                // The returned list is the search object's whole result, status and message
                // included; search_type is converted to an unbounded string array before the call.
                list = PBSystemFunctions.PBClone(traveller_search.of_start_search(search_param, user_id, search_limit, (PBUnboundedStringArray)(search_type).ToUnbounded(typeof(PBString))));
            }
            // Pos gives 0 when "database" is absent from the login message, so the disconnect runs
            // then and is skipped when the message mentions it; the search outcome plays no part.
            ret = PBSystemFunctions.Pos(ws_message, "database");
            if ((bool)(ret == 0))
            {
                // Disconnect from the database
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        else
        {
            // A failed login returns the empty list carrying the login's status and message.
            list.ws_status = ws_status;
            list.ws_message = ws_message;
        }
        return list;
    }

    /// <summary>
    /// Unlike ws_search, this copies only status and message out of the cloned rating result into
    /// ws_result rather than returning that result itself.
    /// </summary>
    [PBFunctionAttribute("ws_show_proprating", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_show_proprating(PBString user_id, PBString password, PBString search_param, PBString link_name)
    {
    	
    	// Interface:  Traveller
    	// Function :  GET.PROPERTY.RATING.LINKS
    	// Object	:	ws_traveller.ws_show_proprating
    	PBLong ws_status = PBLong.DefaultValue;
    	PBLong ret = PBLong.DefaultValue;
    	PBString ws_message = PBString.DefaultValue;
    	PBBoolean validated = PBBoolean.DefaultValue;
    	c__ws_result ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
    	c__nvo_proprating_links nvo_proprating = null;
    	c__login_result login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
    	c__ws_result result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

    	// First confirm user_id and password - call ws_func
    	login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
    	validated = login.validated;
    	ws_status = login.ws_status;
    	ws_message = login.ws_message;
    	
    	if (!(bool)(validated == new PBBoolean(false)))
    	{
    		if ((bool)(PBSystemFunctions.IsNull((PBAny)search_param) | search_param == new PBString("")))
    		{
    			ws_result.ws_status = -1;
    			ws_result.ws_message = @"Error - No search parameter supplied";
    		}
    		else
    		{
    			nvo_proprating = (c__nvo_proprating_links)CreateInstance(typeof(c__nvo_proprating_links));
	    		result = PBSystemFunctions.PBClone(nvo_proprating.of_link_systems(link_name, search_param));
    			ws_result.ws_message = result.ws_message;
    			ws_result.ws_status = result.ws_status;
    		}
    		
    		// The same login-message test as in ws_search decides whether SQLCA is stopped.
    		ret = PBSystemFunctions.Pos(ws_message, "database");
    		if ((bool)(ret == 0))
    		{
    			// Disconnect from the database
    			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
    		}
    	}
    	else
    		{
    			// The login failure details pass straight back to the caller.
    			ws_result.ws_status = ws_status;
    			ws_result.ws_message = ws_message;
    		}

    	return ws_result;
    }
}
