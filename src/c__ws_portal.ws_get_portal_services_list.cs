/*
 * Two portal web-service functions that each log the caller in with user id and password, answer
 * with just the login status and message when validation fails, and otherwise read the database
 * for the portal the login belongs to. ws_get_portal_services_list builds a property list whose
 * content depends on the service code: name-address links for PR, association details for A, RAMAP
 * or DEBTOR, and linked organisations for COMMUNITY. ws_get_community_dir_details returns one
 * community directory entry, taken from either the approved store or the raw store depending on
 * mode, status and who entered it. Both end by disconnecting the application transaction unless
 * the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject
{
	/// <summary>
	/// Returns lo_portal_property_list, which holds only ws_status and ws_message on failed login,
	/// and otherwise only the rows the matched service branch adds; an unknown service code gives
	/// an empty list.
	/// </summary>
	[PBFunction("ws_get_portal_services_list", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__portal_property_list ws_get_portal_services_list(PBString user_id, PBString password, PBString service_id, PBString ext_id, c__pr_assoc_details_input a_assoc_details)
	{
		PBLong li_status = PBLong.DefaultValue;
		PBLong ll_addr = PBLong.DefaultValue;
		PBLong ll_addr_ctr = PBLong.DefaultValue;
		PBLong ll_cntr = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_links = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_uuser_type = PBString.DefaultValue;
		PBString ls_cd_guid = PBString.DefaultValue;
		PBString ls_organise_name = PBString.DefaultValue;
		PBString ls_statu = PBString.DefaultValue;
		PBString ls_tus = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_link_desc = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		c__portal_login lo_portal_user = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__portal_property_list lo_portal_property_list = (c__portal_property_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_property_list));
		c__pr_assoc_details_list lo_assoc_det_list = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
		c__u_nvo_ci_portal luo_ci = null;
		c__name_addr_link_list lo_add_list = (c__name_addr_link_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_addr_link_list));
		Sybase.PowerBuilder.PBTransaction lsqlca = null;
		DBCursor lds_organise_link = null;
		// The login result is cloned, and the fields read from it decide both whether any query
		// runs and which portal_id scopes the queries.
		lo_portal_user = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		lb_validated = lo_portal_user.s_validated;
		li_status = lo_portal_user.ws_status;
		ls_message = lo_portal_user.ws_message;
		ls_uuser_type = lo_portal_user.s_user_type;
		ls_portal_id = lo_portal_user.s_portal_id;
		if( !((lb_validated == (PBBoolean)true)) )
		{
			lo_portal_property_list.ws_status = li_status;
			lo_portal_property_list.ws_message = ls_message;
		}
		else
		{
			// A separate transaction is built by copying the application's DBMS, database, server
			// name and DBParm, then started; it is stopped after the branches finish.
			lsqlca = (Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			lsqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lsqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lsqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lsqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, lsqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
			luo_ci = (c__u_nvo_ci_portal)this.CreateInstance(typeof(c__u_nvo_ci_portal));
			// The service code is upper-cased, so "pr" and "PR" both take the property branch.
			service_id = PBSystemFunctions.Upper(service_id);
			if( (service_id == (PBString)"PR") )
			{
				// Starting at 1 means OFFICER users skip the link count and pass the ll_links > 0
				// test below without a link row.
				ll_links = 1;
				// For other users, ll_links becomes the number of active PROPERTY links in
				// sr_portal_link for their portal_id whose link_key equals ext_id; a count of 0
				// returns no properties.
				if( (ls_uuser_type != (PBString)"OFFICER") )
				{
					IPBValue[] lv_links = new IPBValue[1] { ll_links };
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { @"select count(*)     from sr_portal_link    where upper(service_name) = 'PROPERTY' and active_ind = 'Y' and portal_id = ", "    and link_key = ", " " }, new IPBValue[2] { ls_portal_id, ext_id }), new[] { new DBOutputVarInfo(false) }), new IPBValue[2] { ls_portal_id, ext_id }
					, lv_links
					, new[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
					ll_links = (PBLong)lv_links[0];
				}
				// ext_id must also convert to a positive number, so an empty or non-numeric ext_id
				// yields no rows.
				if( (PBSystemFunctions.Long(ext_id) > (PBLong)0 && ll_links > (PBLong)0) )
				{
					// ext_id is used as a name id here, so output element n matches address link
					// n.
					lo_add_list = PBSystemFunctions.PBClone(luo_ci.uf_ci_name_addr_links((PBString)"NAME", PBSystemFunctions.Long(ext_id)));
					if( (PBSystemFunctions.UpperBound(lo_add_list.addr_links) > 0) )
					{
						// Each link is copied field by field to the same index in
						// portal_property_dets, with the link description placed in address_txt.
						for( ll_cntr = 1 ; ll_cntr <= PBSystemFunctions.UpperBound(lo_add_list.addr_links) ; ll_cntr++ )
						{
							ll_addr_ctr = ((c__name_addr_link_details)lo_add_list.addr_links[ll_cntr]).address_ctr;
							ll_addr = ((c__name_addr_link_details)lo_add_list.addr_links[ll_cntr]).address_id;
							ls_property_no = ((c__name_addr_link_details)lo_add_list.addr_links[ll_cntr]).property_no;
							ls_link_desc = ((c__name_addr_link_details)lo_add_list.addr_links[ll_cntr]).link_desc;
							((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).address_txt = ls_link_desc;
							((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).address_ctr = ll_addr_ctr;
							((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).property_no = ls_property_no;
							((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).address_id = ll_addr;
							((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).active_ind = ls_tus;
						}
					}
				}
			}
			else
			{
				if( (service_id == (PBString)"A" || service_id == (PBString)"RAMAP" || service_id == (PBString)"DEBTOR") )
				{
					// Association details are fetched only when f_chk_portal_link accepts this
					// user type, portal and PROPERTY for a_assoc_details.name_ctr; otherwise the
					// list stays empty.
					if( c__f_chk_portal_link.f_chk_portal_link(ls_uuser_type, ls_portal_id, "PROPERTY", a_assoc_details.name_ctr) == true )
					{
						// The whole association list is stored in element 1 as a single entry.
						lo_assoc_det_list = PBSystemFunctions.PBClone(luo_ci.uf_get_ci_association_details_name(a_assoc_details));
						((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(1)]).pr_assoc_details = PBSystemFunctions.PBClone(lo_assoc_det_list);
					}
				}
				else
				{
					if( (service_id == (PBString)"COMMUNITY") )
					{
						// The cursor yields the link_key of each active COMMUNITY link for the
						// caller's portal; each key is used as a community directory guid.
						lds_organise_link = new DBCursor(@"__DBVARPrefix_c2", new string[2] { @"select link_key from sr_portal_link where service_name = 'COMMUNITY' and active_ind = 'Y' and portal_id = ",@" " }, new IPBValue[1] { ls_portal_id }, c__traveller.GetCurrentApplication().sqlca);
						PBSQL.Open(PBSession.CurrentSession.rtthis, lds_organise_link);
						while( true )
						{
							IPBValue[] lv_fetch = new IPBValue[1] { ls_cd_guid };
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_organise_link, new DBStatement(new[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new[] { PBDataType.String }, lv_fetch);
							ls_cd_guid = (PBString)lv_fetch[0];
							// Any non-zero SQLCode ends the loop, whether end of data or an error,
							// so the test that follows always holds.
							if( (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0) ) break;
							if( (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0) )
							{
								// Resetting both values before the select keeps a name from the
								// previous guid from being reused when no row is found.
								ls_organise_name = "";
								ls_statu = "";
								IPBValue[] lv_list = new IPBValue[2] { ls_organise_name, ls_statu };
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { @"select organise_name,cd_status     from sr_cd_list_det    where cd_ldet_guid = ", " " }, new IPBValue[1] { ls_cd_guid }), new[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false) }), new IPBValue[1] { ls_cd_guid }
								, lv_list
								, new[] { PBDataType.String,PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
								ls_organise_name = (PBString)lv_list[0];
								ls_statu = (PBString)lv_list[1];
								// A guid not found among approved listings in sr_cd_list_det is
								// then looked up in sr_cd_raw_det.
								if( (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0) )
								{
									IPBValue[] lv_raw = new IPBValue[2] { ls_organise_name, ls_statu };
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { @"select organise_name,cd_status     from sr_cd_raw_det    where cd_ldet_guid = ", " " }, new IPBValue[1] { ls_cd_guid }), new[] { new DBOutputVarInfo(false),new DBOutputVarInfo(false) }), new IPBValue[1] { ls_cd_guid }
									, lv_raw
									, new[] { PBDataType.String,PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
									ls_organise_name = (PBString)lv_raw[0];
									ls_statu = (PBString)lv_raw[1];
								}
								// A guid that has no organisation name is skipped and does not use
								// up a slot.
								if( (ls_organise_name != "") )
								{
									// ll_cntr starts at 0, so kept organisations fill elements 1,
									// 2, 3 with no gaps; a name "Riverside" gives cd_desc
									// "COMMUNITY - Riverside".
									ll_cntr++;
									((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).cd_guid = ls_cd_guid;
									((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).cd_desc = (PBString)"COMMUNITY - " + ls_organise_name;
									((c__portal_property_details)lo_portal_property_list.portal_property_dets[lo_portal_property_list.portal_property_dets.Extend(ll_cntr)]).cd_status = ls_statu;
								}
							}
						}
						PBSQL.Close(PBSession.CurrentSession.rtthis, lds_organise_link);
					}
				}
			}
			PBSQL.Stop(PBSession.CurrentSession.rtthis, lsqlca);
		}
		// Pos returns 0 when "database" is absent from the login message, and only then is the
		// application transaction stopped; a message containing "database" skips the disconnect.
		ll_pos = PBSystemFunctions.Pos(ls_message, (PBString)"database");
		if( (ll_pos == (PBLong)0) )
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lo_portal_property_list;
	}

	/// <summary>
	/// Returns the directory entry for com_dir_guid, or just the login status and message when
	/// validation fails; some mode and status combinations return the empty instance made at the
	/// start.
	/// </summary>
	[PBFunction("ws_get_community_dir_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__com_directory_details ws_get_community_dir_details(PBString user_id, PBString password, PBString com_dir_guid, PBString mode, PBString cd_status)
	{
		PBLong li_status = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_org_id = PBLong.DefaultValue;
		PBLong ll_others = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		PBString ls_uuser_type = PBString.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBString ls_cdstatus = PBString.DefaultValue;
		PBString ls_cd_status = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		c__portal_login lo_portal_user = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__com_directory_details lo_con_list = (c__com_directory_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__com_directory_details));
		c__nvo_community_directory luo_cdetails = null;
		lo_portal_user = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		lb_validated = lo_portal_user.s_validated;
		li_status = lo_portal_user.ws_status;
		ls_message = lo_portal_user.ws_message;
		ls_uuser_type = lo_portal_user.s_user_type;
		ls_portal_id = lo_portal_user.s_portal_id;
		ll_org_id = (PBLong)lo_portal_user.s_name_id;
		if( (lb_validated == (PBBoolean)false) )
		{
			lo_con_list.ws_message = ls_message;
			lo_con_list.ws_status = li_status;
		}
		else
		{
			// This function runs its queries on the application transaction and does not start a
			// transaction of its own.
			luo_cdetails = (c__nvo_community_directory)this.CreateInstance(typeof(c__nvo_community_directory));
			// A listing not yet approved (sr_cd_raw_det) is shown only to the portal user who entered it;
			// approved listings are open to every user, as ws_community_dir_srch lists them.
			if( (ls_uuser_type != (PBString)"OFFICER") )
			{
				// ll_others counts raw rows for this guid entered from another portal; OFFICER
				// users skip the count and keep 0, which lets them read any raw listing.
				IPBValue[] lv_others = new IPBValue[1] { ll_others };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { @"select count(*)     from sr_cd_raw_det    where cd_ldet_guid = ", "    and portal_id <> ", " " }, new IPBValue[2] { com_dir_guid, ls_portal_id }), new[] { new DBOutputVarInfo(false) }), new IPBValue[2] { com_dir_guid, ls_portal_id }
				, lv_others
				, new[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				ll_others = (PBLong)lv_others[0];
			}
			// In MODIFY mode an APPROVED status reads the approved entry, while any other status
			// reads the raw entry only when ll_others is 0; otherwise nothing is loaded.
			if( (PBSystemFunctions.Upper(mode) == (PBString)"MODIFY") )
			{
				ls_cdstatus = PBSystemFunctions.Upper(cd_status);
				if( (ls_cdstatus == (PBString)"APPROVED") )
				{
					lo_con_list = PBSystemFunctions.PBClone(luo_cdetails.uo_get_com_directory_details(com_dir_guid));
				}
				else if( (ll_others == (PBLong)0) )
				{
					lo_con_list = PBSystemFunctions.PBClone(luo_cdetails.uo_get_com_directory_details_raw(com_dir_guid));
				}
			}
			else
			{
				// LISTING mode chooses the source by the same rules as MODIFY.
				if( (PBSystemFunctions.Upper(mode) == (PBString)"LISTING") )
				{
					ls_mode = PBSystemFunctions.Upper(cd_status);
					if( (ls_mode == (PBString)"APPROVED") )
					{
						lo_con_list = PBSystemFunctions.PBClone(luo_cdetails.uo_get_com_directory_details(com_dir_guid));
					}
					else if( (ll_others == (PBLong)0) )
					{
						lo_con_list = PBSystemFunctions.PBClone(luo_cdetails.uo_get_com_directory_details_raw(com_dir_guid));
					}
				}
				else
				{
					// For any other mode only NEW or INPROGRESS with ll_others of 0 reads the raw
					// entry; every other case falls back to the approved entry instead of
					// returning empty.
					ls_cd_status = PBSystemFunctions.Upper(cd_status);
					if( (ls_cd_status == (PBString)"NEW" || ls_cd_status == (PBString)"INPROGRESS") && ll_others == (PBLong)0 )
					{
						lo_con_list = PBSystemFunctions.PBClone(luo_cdetails.uo_get_com_directory_details_raw(com_dir_guid));
					}
					else
					{
						lo_con_list = PBSystemFunctions.PBClone(luo_cdetails.uo_get_com_directory_details(com_dir_guid));
					}
				}
			}
		}
		// The same rule as the first function applies: the application transaction is disconnected
		// unless the login message contains "database".
		ll_pos = PBSystemFunctions.Pos(ls_message, (PBString)"database");
		if( (ll_pos == (PBLong)0) )
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return lo_con_list;
	}
}
