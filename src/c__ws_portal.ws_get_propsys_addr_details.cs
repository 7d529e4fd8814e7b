/*
 * Provides four public functions that each check user_id and password through f_portal_login
 * before doing any lookup. When the login is not validated, each returns an otherwise empty result
 * carrying the login's status and message. Otherwise each does its own work, either querying the
 * application's sqlca transaction directly or delegating to c__nvo_prop_rating_search or
 * c__u_nvo_ci_portal. Every function then searches the login message for "database" and, when that
 * text is absent, calls PBSQL.Stop on sqlca before returning its result object.
 */
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject 
{
	#pragma warning restore 1591

	/// <summary>
	/// Cached type and fetch-direction values used to build the type arrays and the fetch statement
	/// for the embedded SQL calls below.
	/// </summary>
	private static readonly PBDataType pbstring = PBDataType.String;
	private static readonly DBFetchDirection fetch_next = DBFetchDirection.Next;
	
	/// <summary>
	/// Builds a single detail entry for address_id: the address text from sr_new_address, plus
	/// rating fields from c__nvo_prop_rating_search when address_ctr is positive or property_no is
	/// non-empty. When address_id is zero or negative and the login is valid, the list comes back
	/// with no detail entry and with its status and message left unset.
	/// </summary>
	[PBFunction("ws_get_propsys_addr_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__prop_rating_list ws_get_propsys_addr_details(PBString user_id, PBString password, PBLong address_id, PBLong address_ctr, PBString property_no)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_no_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_type_name = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_address_txt = PBString.DefaultValue;
		PBString ls_house_number_pre = PBString.DefaultValue;
		PBBoolean lb_false = PBBoolean.DefaultValue;
		// This instance is replaced on the clone below, so only the cloned login result is read.
		c__portal_login ln_login = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login)) as c__portal_login;
		c__prop_rating_list ln_prop_rating_list = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list)) as c__prop_rating_list;
		// Replaced by the cloned search result when the rating lookup runs; otherwise it is never
		// read.
		c__prop_rating_list ln_prop_rating_list_reg = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list)) as c__prop_rating_list;
		c__nvo_prop_rating_search ln_prop_rating_search = null;
		// Cloning gives this function its own copy of the login result; status, message, user type
		// and portal id are taken from that copy.
		ln_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password)) as c__portal_login;
		lb_false = ln_login.s_validated;
		ll_status = ln_login.ws_status;
		ls_error = ln_login.ws_message;
		ls_user_type = ln_login.s_user_type;
		ls_portal_id = ln_login.s_portal_id;
		// A failed login (s_validated false) returns the login's own status and message in an
		// otherwise empty list. The lookup runs only for a valid login.
		if ((bool)(lb_false == new PBBoolean(false)))
		{
			ln_prop_rating_list.ws_message = ls_error;
			ln_prop_rating_list.ws_status = ll_status;
		}
		else
		{
			if ((bool)(address_id > new PBInt(0)))
			{
				//call proclaim to get the address
				ln_prop_rating_search = CreateInstance(typeof(c__nvo_prop_rating_search)) as c__nvo_prop_rating_search;
				// A null property_no becomes "" so that the test before the rating lookup can
				// compare it with an empty string.
				if ((bool)(PBSystemFunctions.IsNull(property_no)))
				{
					property_no = new PBString("");
				}
				#pragma warning disable 1690
                // The array carries the seven output slots; Select writes the fetched columns into
                // it, and they are read back by position just below.
                IPBValue[] __params1 = new IPBValue[] {ls_house_number, ls_house_no_suffix, ls_street_name, ls_type_name, ls_locality_name, ls_postcode, ls_house_number_pre};
				#pragma warning restore 1690
				
				// address_id is bound between the two SQL fragments. The seventh selected column
				// is property_no, and by position it fills ls_house_number_pre.
				DBStatement __select1 = new DBStatement(new DBStatement(new string[] {@"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", @" "}, new IPBValue[] {address_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __select1, new IPBValue[] {address_id}, __params1, new PBDataType[] {pbstring, pbstring, pbstring, pbstring, pbstring, pbstring, pbstring}, c__traveller.GetCurrentApplication().sqlca);
				ls_house_number = (PBString)__params1[0];
				ls_house_no_suffix = (PBString)__params1[1];
				ls_street_name = (PBString)__params1[2];
				ls_type_name = (PBString)__params1[3];
				ls_locality_name = (PBString)__params1[4];
				ls_postcode = (PBString)__params1[5];
				ls_house_number_pre = (PBString)__params1[6];

				// Every fetched field that is null, including after a select that matched no row,
				// is turned into "" so the concatenation below does not work on null strings.
				if ((bool)(PBSystemFunctions.IsNull(ls_house_number)))
				{
					ls_house_number = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_house_no_suffix)))
				{
					ls_house_no_suffix = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_street_name)))
				{
					ls_street_name = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_type_name)))
				{
					ls_type_name = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_postcode)))
				{
					ls_postcode = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_locality_name)))
				{
					ls_locality_name = new PBString("");
				}
				if ((bool)(PBSystemFunctions.IsNull(ls_house_number_pre)))
				{
					ls_house_number_pre = new PBString("");
				}
				// A non-empty suffix replaces the house number rather than being appended, so
				// number "12" with suffix "A" gives "A" in the text.
				if ((bool)(ls_house_no_suffix != new PBString("")))
				{
					ls_house_number = ls_house_no_suffix;
				}
				// Fields are joined with single spaces, so an empty field leaves a double space;
				// for example "12", "", "Main", "Town", "" gives "12  Main Town " with a trailing
				// space.
				ls_address_txt = (ls_house_number + new PBString(" ") + ls_street_name + new PBString(" ") + ls_type_name + new PBString(" ") + ls_locality_name + new PBString(" ") + ls_postcode);
				// The value fetched into ls_house_number_pre is appended in parentheses with no
				// space before it, e.g. "... 1234(P55)".
				if ((bool)(ls_house_number_pre != new PBString("")))
				{
					ls_address_txt = ls_address_txt + new PBString("(") + ls_house_number_pre + new PBString(")");
				}
				// Both operands are always evaluated; the rating lookup runs when either a
				// positive counter or a non-empty property number was supplied.
				if ((bool)(address_ctr > new PBInt(0) | property_no != new PBString("")))
				{
					ln_prop_rating_list_reg = PBSystemFunctions.PBClone(ln_prop_rating_search.of_get_proclaim_address_details(property_no, address_ctr)) as c__prop_rating_list;
					// Only status 0 counts as success; the fields are copied from the first entry
					// of the search result.
					if ((bool)(ln_prop_rating_list_reg.ws_status == new PBInt(0)))
					{
						((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).assessment_no = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).assessment_no;
						((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).bank_ref = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).bank_ref;
						((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).status = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).status;
						((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).charge_balance = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).charge_balance;
						((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).override_legal_desc = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).override_legal_desc;
                        ((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).additional_desc = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).additional_desc;
                        ((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).property_type_desc = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).property_type_desc;
                        ((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).rate_notice_desc = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).rate_notice_desc;
                        ((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).rate_recover_desc = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).rate_recover_desc;
                        ((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).rate_analysis_desc = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).rate_analysis_desc;
						((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).property_no = ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).property_no;
						// The search result's property number is appended only when nothing was
						// appended in parentheses already, so the text carries at most one
						// bracketed suffix.
						if ((bool)(ls_house_number_pre == new PBString("")))
						{
							if ((bool)(!(PBSystemFunctions.IsNull(((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).property_no) | ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).property_no == new PBString(""))))
							{
								ls_address_txt = ls_address_txt + new PBString("(") + ((c__prop_rating_details)ln_prop_rating_list_reg.prop_rating_dets[new PBInt(1)]).property_no + new PBString(")");
							}
						}
					}
					else
					{
						//call failed
						ln_prop_rating_list.ws_status = new PBInt(-1);
						// On failure the status is forced to -1 while the message comes from the
						// search result; the address text is still written afterwards.
						ln_prop_rating_list.ws_message = ln_prop_rating_list_reg.ws_message;
					}
				}
				((c__prop_rating_details)ln_prop_rating_list.prop_rating_dets[ln_prop_rating_list.prop_rating_dets.Extend(new PBInt(1))]).address_txt = ls_address_txt;
			}
		}
		// Pos returns 0 when "database" does not occur in the login message; only then is
		// PBSQL.Stop called on sqlca. The message checked is the login's, not the one set by the
		// lookup.
		ll_pos = PBSystemFunctions.Pos(ls_error, new PBString("database"));
		if ((bool)(ll_pos == new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ln_prop_rating_list;
	}
	
	/// <summary>
	/// Returns the association summary for property_no by delegating to uf_get_assoc_list with
	/// address_ctr, 0, "ADDRESS" and "" as the remaining arguments.
	/// </summary>
	[PBFunction("ws_get_prop_associations", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__assoc_sum_list ws_get_prop_associations(PBString user_id, PBString password, PBLong address_id, PBLong address_ctr, PBString property_no)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBBoolean lb_false = PBBoolean.DefaultValue;
		c__portal_login ln_login = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login)) as c__portal_login;
		c__assoc_sum_list ln_assoc_sum_list = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_sum_list)) as c__assoc_sum_list;
		c__u_nvo_ci_portal ln_ci_portal = null;
		ln_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password)) as c__portal_login;
		lb_false = ln_login.s_validated;
		ll_status = ln_login.ws_status;
		ls_error = ln_login.ws_message;
		ls_user_type = ln_login.s_user_type;
		ls_portal_id = ln_login.s_portal_id;
		// A failed login returns the login's status and message; no portal object is used.
		if ((bool)(lb_false == new PBBoolean(false)))
		{
			ln_assoc_sum_list.ws_status = ll_status;
			ln_assoc_sum_list.ws_message = ls_error;
		}
		else
		{
			ln_ci_portal = CreateInstance(typeof(c__u_nvo_ci_portal)) as c__u_nvo_ci_portal;
			// A null or empty property_no skips the lookup and returns status -1 with an error
			// message instead.
			if ((bool)(!(PBSystemFunctions.IsNull(property_no) | property_no == new PBString(""))))
			{
				// The cloned result replaces the list created at the start, so all of its status,
				// message and entries come from uf_get_assoc_list.
				ln_assoc_sum_list = PBSystemFunctions.PBClone(ln_ci_portal.uf_get_assoc_list(property_no, address_ctr, new PBInt(0), new PBString("ADDRESS"), new PBString(""))) as c__assoc_sum_list;
			}
			else
			{
				ln_assoc_sum_list.ws_status = new PBInt(-1);
				ln_assoc_sum_list.ws_message = new PBString("Error - Please provide a property no");
			}
		
		}
		// Same rule as the other functions: PBSQL.Stop runs unless the login message contains
		// "database".
		ll_pos = PBSystemFunctions.Pos(ls_error, new PBString("database"));
		if ((bool)(ll_pos == new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ln_assoc_sum_list;
	}
	
	/// <summary>
	/// Passes search_params unchanged to uf_get_ci_assoc_details and returns a clone of its result;
	/// search_params is neither checked nor altered here.
	/// </summary>
	[PBFunction("ws_get_prop_assoction_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__pr_assoc_details_list ws_get_prop_assoction_details(PBString user_id, PBString password, c__pr_assoc_details_input search_params)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBBoolean lb_false = PBBoolean.DefaultValue;
		c__portal_login ln_login = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login)) as c__portal_login;
		c__pr_assoc_details_list ln_assoc_details_list = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list)) as c__pr_assoc_details_list;
		c__u_nvo_ci_portal ln_ci_portal = null;
		ln_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password)) as c__portal_login;
		lb_false = ln_login.s_validated;
		ll_status = ln_login.ws_status;
		ls_error = ln_login.ws_message;
		ls_user_type = ln_login.s_user_type;
		ls_portal_id = ln_login.s_portal_id;
		if ((bool)(lb_false == new PBBoolean(false)))
		{
			ln_assoc_details_list.ws_status = ll_status;
			ln_assoc_details_list.ws_message = ls_error;
		}
		else
		{
			ln_ci_portal = CreateInstance(typeof(c__u_nvo_ci_portal)) as c__u_nvo_ci_portal;
			// Everything in the returned list, including its status and message, comes from
			// uf_get_ci_assoc_details.
			ln_assoc_details_list = PBSystemFunctions.PBClone(ln_ci_portal.uf_get_ci_assoc_details(search_params)) as c__pr_assoc_details_list;
		}
		// PBSQL.Stop runs unless the login message contains "database".
		ll_pos = PBSystemFunctions.Pos(ls_error, new PBString("database"));
		if ((bool)(ll_pos == new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ln_assoc_details_list;
	}
	
	/// <summary>
	/// Lists the portal services for the user type returned by the login, in ascending
	/// service_order, as one detail entry per row.
	/// </summary>
	[PBFunction("ws_get_portal_services", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__portal_services_list ws_get_portal_services(PBString user_id, PBString password)
	{
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_rc = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBString ls_pserv_guid = PBString.DefaultValue;
		PBString ls_service_name = PBString.DefaultValue;
		PBBoolean lb_false = PBBoolean.DefaultValue;
		#pragma warning disable 1690
		DBCursor __cursor2 = null;
		#pragma warning restore 1690
		c__portal_login ln_login = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login)) as c__portal_login;
		c__portal_services_list ln_portal_services_list = ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_services_list)) as c__portal_services_list;
		ln_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password)) as c__portal_login;
		lb_false = ln_login.s_validated;
		ll_status = ln_login.ws_status;
		ls_error = ln_login.ws_message;
		ls_user_type = ln_login.s_user_type;
		ls_portal_id = ln_login.s_portal_id;
		if ((bool)(lb_false == new PBBoolean(false)))
		{
			ln_portal_services_list.ws_message = ls_error;
			ln_portal_services_list.ws_status = ll_status;
		}
		else
		{
			// The cursor binds ls_user_type from the login, so each user type sees only its own
			// services.
			__cursor2 = new DBCursor("__DBVARPrefix_c1", new string[] {@"select pserv_guid,service_name from sr_portal_services where user_type = ", @" order by service_order asc "}, new IPBValue[] {ls_user_type}, c__traveller.GetCurrentApplication().sqlca);
			if (__cursor2 == null)
			{
				__cursor2 = new DBCursor("__DBVARPrefix_c1", new string[] {@"select pserv_guid,service_name from sr_portal_services where user_type = ", @" order by service_order asc "}, new IPBValue[] {ls_user_type}, c__traveller.GetCurrentApplication().sqlca);
			}

			// The cursor must be opened before the fetch loop and is closed after it.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __cursor2);

			while(true)
			{
				#pragma warning disable 1690
				// Rebuilt for each fetch; the previous row's values occupy the slots until Fetch
				// overwrites them.
				IPBValue[] __params3 = new IPBValue[] {ls_pserv_guid, ls_service_name};
				#pragma warning restore 1690

				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __cursor2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, fetch_next), new PBDataType[] {pbstring, pbstring}, __params3);
				ls_pserv_guid = (PBString)__params3[0];
				ls_service_name = (PBString)__params3[1];

				// Only a successful fetch adds an entry; ll_rc counts rows from zero, so three
				// rows fill entries 1, 2 and 3 in fetch order.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
				{
					ll_rc = ll_rc + new PBInt(1);
					((c__portal_services_details)ln_portal_services_list.portal_services_dets[ln_portal_services_list.portal_services_dets.Extend(ll_rc)]).service_id = ls_pserv_guid;
					((c__portal_services_details)ln_portal_services_list.portal_services_dets[ln_portal_services_list.portal_services_dets.Extend(ll_rc)]).service_desc = ls_service_name;
				}
                // Any nonzero SQLCode ends the loop, so running past the last row and a fetch
                // error both stop it, and neither sets a status on the list.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
                    break;
			}

            // Reached whenever the loop ends, so the opened cursor is closed in every case the
            // loop exits.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __cursor2);
		}
		// PBSQL.Stop runs unless the login message contains "database"; this happens after the
		// cursor is closed.
		ll_pos = PBSystemFunctions.Pos(ls_error, new PBString("database"));
		if ((bool)(ll_pos == new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ln_portal_services_list;
	}
}
