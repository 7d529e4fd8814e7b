/*
 * Builds the list of portal services a user may open after a portal login. The list holds an
 * activity entry when the user's name has requests, one entry per active community and business
 * link that resolves to a name, and then property entries expanded through c__u_nvo_ci_portal. A
 * rejected login returns only its message and status, while an accepted one drives every lookup by
 * the portal id and name id from the login. Cursors, the activity count and the parameter read run
 * on the application's transaction, whose SQLCode ends each fetch loop. Name lookups run on a
 * second transaction opened with the same settings and closed before the property entries are
 * merged in.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_portal : PBNonVisualObject
{

	// (begin generated code)
#region User Methods

#region User Functions 

    [PBFunction("ws_get_portal_service_links", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__portal_services_list ws_get_portal_service_links(PBString user_id, PBString password)
	{
		// Local variables
		
		PBString lstr_null;
		// Holds the display name found for the current community or business link; an empty value
		// means the link is left out of the result.
		PBString organise_name = PBString.DefaultValue;
		DBCursor portal_communities = null;
		PBString cd_status = PBString.DefaultValue;
		DBCursor portal_businesses = null;
		DBCursor portal_links = null;
		
		// idx2 counts the entries written to the result so far, and every append raises it before
		// writing, so entries sit at 1..idx2 in the order they are found; pos_val first holds the
		// request count and is later reused for the position search on the login message.
		PBLong status_code = PBLong.DefaultValue, pos_val = PBLong.DefaultValue, idx = PBLong.DefaultValue, idx2 = PBLong.DefaultValue;
		PBDecimal name_id = new PBDecimal(0m, 0);
		PBString message = PBString.DefaultValue, user_type = PBString.DefaultValue, portal_id = PBString.DefaultValue, link_key = PBString.DefaultValue;
		PBString service_name = PBString.DefaultValue;
		PBString lstr_sys_prop = PBString.DefaultValue;
		PBBoolean validated;
		c__portal_login l_str_login;
		c__u_nvo_ci_portal portal_ci;
		c__portal_services_list l_str_portal_dets;
		// Property entries are gathered here first so they can be appended after every activity,
		// community and business entry.
		c__portal_services_list l_str_all_portal_dets;
		c__portal_services_list l_str_prop_dets;
		PBTransaction current_sqlca = null;
		IPBValue[] out_values;
		
		l_str_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		// The login result is cloned and its fields copied to locals; validated decides the
		// branch, portal_id keys the link queries and name_id keys the activity count.
		l_str_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		validated = l_str_login.s_validated;
		status_code = l_str_login.ws_status;
		message = l_str_login.ws_message;
		user_type = l_str_login.s_user_type;
		portal_id = l_str_login.s_portal_id;
		name_id.AssignFrom(l_str_login.s_name_id);
		
		// Both lists start empty; l_str_portal_dets is the one returned whichever branch runs.
		l_str_portal_dets = (c__portal_services_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_services_list));
		l_str_all_portal_dets = (c__portal_services_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_services_list));
		// On a rejected login only the login's message and status are passed back, with no service
		// entries.
		if ((bool) (validated == new PBBoolean(false)) )
		{
			l_str_portal_dets.ws_message = message;
			l_str_portal_dets.ws_status = status_code;
		}
		else
		{
			// This way we are also going to allow the 'Activity' to be set for clients,
			// since we will not have an 'activity' on the portal_link table it is up to this service to determine
			// what is returned to the application, if it is a client there will either be no record or 
			// 1 or many records
			
			current_sqlca = (PBTransaction)CreateInstance( typeof( PBTransaction ) );
			// The second transaction takes the application transaction's connection settings, so
			// it reaches the same database on a separate connection.
			current_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			current_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			current_sqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			current_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects the second transaction; it stays open for the name lookups inside the fetch
			// loops and is stopped once the last cursor is closed.
			PBSQL.Start( PBSession.CurrentSession.rtthis, current_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries); 
		
	
			/* Check if client is active with any Activity */
			out_values = new IPBValue[] { pos_val };
			// Counts the request rows linked to this name_id through sr_requests; the value is
			// read back from the output array into pos_val.
			PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new []{"select count (n.request_id)    from sr_req_names n    join sr_requests r on n.request_id = r.request_id    where n.name_id = ", " "}, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { name_id } , out_values , new PBDataType[] { PBDataType.Int }, c__traveller.GetCurrentApplication().sqlca);
			pos_val = (PBLong)out_values[0];
			// Any nonzero count adds one ACTIVITY entry whose ext_id is the name_id as text, for
			// example name_id 1520 gives ext_id "1520".
			if ((bool) (pos_val > 0) )
			{
				idx2 = idx2 + 1;
				l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].service_id = "ACTIVITY";
				l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].service_desc = "Activity";
				l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].ext_id = PBSystemFunctions.String(name_id);
			}
			/* Now check for community details */
			
			portal_communities = new DBCursor("__DBVARPrefix_c2",new []{"select link_key from sr_portal_link where service_name = 'COMMUNITY' and active_ind = 'Y' and portal_id = ", " "}, new IPBValue[] { portal_id },  c__traveller.GetCurrentApplication().sqlca );
			if (portal_communities == null )
			{
				portal_communities = new DBCursor("__DBVARPrefix_c2",new []{"select link_key from sr_portal_link where service_name = 'COMMUNITY' and active_ind = 'Y' and portal_id = ", " "}, new IPBValue[] { portal_id },  c__traveller.GetCurrentApplication().sqlca );
			}
			
			// The fetch loop is a do-while on the application transaction's SQLCode: each
			// successful fetch (0) adds at most one entry, and the fetch past the last row, or an
			// error, sets a nonzero code that skips the body and ends the loop.
			PBSQL.Open( PBSession.CurrentSession.rtthis, portal_communities);
			do
			{
				out_values = new IPBValue[] { link_key };
				PBSQL.Fetch( PBSession.CurrentSession.rtthis, portal_communities, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, out_values);
				link_key = (PBString)out_values[0];
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) )
				{
					// Reset before each lookup so a name found for an earlier link key cannot stay
					// in place when this key yields no row.
					organise_name = new PBString("");
					out_values = new IPBValue[] { organise_name, cd_status };
					// The lookup runs on the second transaction, so its SQLCode leaves the
					// application transaction's code, which controls the loop, unchanged.
					PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new []{"select organise_name,cd_status     from sr_cd_list_det    where cd_ldet_guid = ", " "}, new IPBValue[] { link_key }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { link_key } , out_values , new PBDataType[] { PBDataType.String ,PBDataType.String }, current_sqlca);
					organise_name = (PBString)out_values[0];
					cd_status = (PBString)out_values[1];
					// When sr_cd_list_det gives no successful row for the key, the same columns
					// are tried in sr_cd_raw_det.
					if ((bool) (current_sqlca.SQLCode != 0) )
					{
						out_values = new IPBValue[] { organise_name, cd_status };
						PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new []{"select organise_name,cd_status     from sr_cd_raw_det    where cd_ldet_guid = ", " "}, new IPBValue[] { link_key }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { link_key } , out_values , new PBDataType[] { PBDataType.String ,PBDataType.String }, current_sqlca);
						organise_name = (PBString)out_values[0];
						cd_status = (PBString)out_values[1];
					}
					// Links whose key resolves to no name in either table are skipped and do not
					// consume an index.
					if ((bool) (organise_name != new PBString("")) )
					{
						idx2 = idx2 + 1;
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].service_id = "COMMUNITY";
						// The description prefixes the name, so a name of "Riverside" gives
						// "COMMUNITY - Riverside"; the link key becomes ext_id and the looked-up
						// status is carried along.
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].service_desc = new PBString("COMMUNITY - ") + organise_name;
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].ext_id = link_key;
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].cd_status = cd_status;
					}

				}
				
			}  while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			// The community cursor is closed before the business cursor is opened; both reuse
			// link_key for their fetches.
			PBSQL.Close( PBSession.CurrentSession.rtthis, portal_communities);
	
			/* Now check for Business details */
			portal_businesses = new DBCursor("__DBVARPrefix_c3",new []{"select link_key from sr_portal_link where service_name = 'BUSINESS' and active_ind = 'Y' and portal_id = ", " "}, new IPBValue[] { portal_id },  c__traveller.GetCurrentApplication().sqlca );
			if (portal_businesses == null )
			{

				portal_businesses = new DBCursor("__DBVARPrefix_c3",new []{"select link_key from sr_portal_link where service_name = 'BUSINESS' and active_ind = 'Y' and portal_id = ", " "}, new IPBValue[] { portal_id },  c__traveller.GetCurrentApplication().sqlca );
			}
			
			PBSQL.Open( PBSession.CurrentSession.rtthis, portal_businesses);
			do
			{
				out_values = new IPBValue[] { link_key };
				PBSQL.Fetch( PBSession.CurrentSession.rtthis, portal_businesses, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, out_values);
				link_key = (PBString)out_values[0];
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) )
				{
					organise_name = new PBString("");

					out_values = new IPBValue[] { organise_name };
					// For business links the link key is matched against name_id in sr_new_name,
					// and the company name becomes the display name.
					PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new []{"select company_name     from sr_new_name    where name_id = ", " "}, new IPBValue[] { link_key }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { link_key } , out_values , new PBDataType[] { PBDataType.String }, current_sqlca);
					organise_name = (PBString)out_values[0];
					if ((bool) (organise_name != new PBString("")) )
					{
						idx2 = idx2 + 1;
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].service_id = "BUSINESS";
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].service_desc = new PBString("BUSINESS - ") + organise_name;
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].ext_id = link_key;
						// Business entries have no status source, so cd_status is set to an empty
						// string.
						l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)].cd_status = new PBString("");
					}
				}
				
			}  while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			PBSQL.Close( PBSession.CurrentSession.rtthis, portal_businesses);

			/* Now for each type in the different tables e.g. sr_portal_link for service type of COMM or check for the existence
			   on the client type e.g. sr_req_names for requests AND ALSO FOR PROPERTY if the portal is on Open COmmunity
			   Open Community builds the community services od property and others areexpanded not links and hence that is 
			   why here the property has to be expanded. So, get other services first and then the properties second	*/
			
			
			out_values = new IPBValue[] { lstr_sys_prop };
			// Reads sys_property from sr_parameters; only its upper-cased value "P" lets property
			// links expand below.
			PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new []{"select sys_property     from sr_parameters "}, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null , out_values , new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			lstr_sys_prop = (PBString)out_values[0];

			// This cursor reads every active link for the portal, whatever its service type, but
			// only PROPERTY rows are acted on.
			portal_links = new DBCursor("__DBVARPrefix_c1",new []{"select link_key,service_name from sr_portal_link where active_ind = 'Y' and portal_id = ", " "}, new IPBValue[] { portal_id },  c__traveller.GetCurrentApplication().sqlca );
			if (portal_links == null )
			{

				portal_links = new DBCursor("__DBVARPrefix_c1",new []{"select link_key,service_name from sr_portal_link where active_ind = 'Y' and portal_id = ", " "}, new IPBValue[] { portal_id },  c__traveller.GetCurrentApplication().sqlca );
			}
			
			PBSQL.Open( PBSession.CurrentSession.rtthis, portal_links);
			do
			{
				out_values = new IPBValue[] { link_key, service_name };
				PBSQL.Fetch( PBSession.CurrentSession.rtthis, portal_links, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String ,PBDataType.String }, out_values);
				link_key = (PBString)out_values[0];
				service_name = (PBString)out_values[1];
				if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) )
				{
					// The service name is upper-cased into lstr_null so the match on PROPERTY
					// ignores case.
					lstr_null = PBSystemFunctions.Upper(service_name);
					if ((bool) (lstr_null == new PBString("PROPERTY")) )
					{
						if ((bool) (PBSystemFunctions.Upper(lstr_sys_prop) == new PBString("P")) )
						{
							portal_ci = (c__u_nvo_ci_portal)CreateInstance( typeof( c__u_nvo_ci_portal ) );
							// A null or empty link key cannot be turned into a number, so such
							// rows add nothing.
							if ((bool) (PBSystemFunctions.IsNull((PBAny)link_key) | link_key == new PBString("")) )
							{
							}
							else
							{
								// The link key is converted to a long and passed to
								// uf_get_portal_prop_links; its result is cloned so its entries
								// can be copied out one by one.
								l_str_prop_dets = PBSystemFunctions.PBClone(portal_ci.uf_get_portal_prop_links(PBSystemFunctions.Long((PBAny)link_key)));
								for ( idx  = 1 ; (bool) (idx   <= PBSystemFunctions.UpperBound((PBAny)l_str_prop_dets.portal_services_dets)) ; idx  = idx  + 1)
								{
									// Each property entry is cloned onto the end of the collected
									// list at UpperBound + 1, so two links returning 3 and 2
									// entries fill positions 1 to 5 in fetch order.
									l_str_all_portal_dets.portal_services_dets[l_str_all_portal_dets.portal_services_dets.Extend((int)(PBSystemFunctions.UpperBound((PBAny)l_str_all_portal_dets.portal_services_dets) + 1))] = (c__portal_services_details)PBSystemFunctions.PBClone(l_str_prop_dets.portal_services_dets[idx]);
								}
							}
					
						}
					}
				}
				
			}  while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0) );
			PBSQL.Close( PBSession.CurrentSession.rtthis, portal_links);
			// The second transaction is disconnected here, before the merge that needs no database
			// access.
			PBSQL.Stop( PBSession.CurrentSession.rtthis, current_sqlca );

// v1.0.1 - More property for Open Community added

			if ((bool) (PBSystemFunctions.UpperBound((PBAny)l_str_all_portal_dets.portal_services_dets) > 0) )
			{
				// Collected property entries continue the result's numbering, so with an activity
				// entry and two communities (idx2 = 3) the first property entry lands at 4.
				for ( idx  = 1 ; (bool) (idx   <= PBSystemFunctions.UpperBound((PBAny)l_str_all_portal_dets.portal_services_dets)) ; idx  = idx  + 1)
				{
					idx2 = idx2 + 1;
					l_str_portal_dets.portal_services_dets[l_str_portal_dets.portal_services_dets.Extend((int)idx2)] = (c__portal_services_details)PBSystemFunctions.PBClone(l_str_all_portal_dets.portal_services_dets[idx]);
				}
			}
// v1.0.1 - End of More property for Open Community


		}
		// Runs for both branches: Pos returns 0 when "database" does not occur in the login
		// message, and any other position stops the application's transaction.
		pos_val = PBSystemFunctions.Pos(message, new PBString("database") );
		if ((bool) !(pos_val == 0 ) )
		{
			PBSQL.Stop( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
		}
		
		// On success the result holds only the service entries, since no message or status is
		// assigned to it on that path here.
		return l_str_portal_dets;
	}



#endregion

#endregion

	// (end generated code)
}
