/*
 * Serves three web-service calls, each checking the caller's credentials and then reading one list
 * from the application's SQL transaction. Each method calls c__f_check_login.f_check_login first;
 * on a failed login it copies the login status and message into the result object and skips the
 * database. On success it opens a cursor, fetches rows until SQLCode is nonzero, and appends each
 * row to the result's array through one reused detail object. ws_get_subscriptions then runs a
 * second pass, one singleton select per collected newsletter. Every method ends by stopping the
 * transaction when the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

// Generated from ws_merit_admin
[PBGroup("ws_merit_admin", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject {

#region  ws_merit_admin [Functions] 

	#region  ws_get_subscription_list 

	/// <summary>
	/// Returns every mailing-list row joined to its newsletter, ordered by newsletter name then
	/// email address, or only the login status and message when the credentials are rejected.
	/// </summary>
	[PBFunction("ws_get_subscription_list", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__subscription_list ws_get_subscription_list(PBString user_id, PBString password)
	{
		PBLong indx = PBLong.DefaultValue;
		PBLong cnt = PBLong.DefaultValue;
		PBLong err = PBLong.DefaultValue;
		PBString lNewsletter_id = PBString.DefaultValue;
		PBString lNewsletter_name = PBString.DefaultValue;
		PBString lEmail_addr = PBString.DefaultValue;
		PBString lActive_ind = PBString.DefaultValue;
		PBString err_msg = PBString.DefaultValue;
		PBBoolean ret = PBBoolean.DefaultValue;
		// One list result and one detail record are created up front; the detail record is
		// refilled for each fetched row and cloned into the list.
		c__subscription_list ls_sub_list = (c__subscription_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__subscription_list));
		c__subscription_det ls_sub = (c__subscription_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__subscription_det));
		c__login_result ls_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor lc_newsletters = null;
		IPBValue[] fetchValues;
		// The login result is cloned, and its validated flag, status and message drive the rest of
		// the method; err_msg keeps the login message even on the success path.
		ls_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ret = ls_login.validated;
		err = ls_login.ws_status;
		err_msg = ls_login.ws_message;
		// A rejected login fills ws_status and ws_message from the login check and returns without
		// touching the database.
		if (ret == new PBBoolean(false))
		{
			ls_sub_list.ws_status = err;
			ls_sub_list.ws_message = err_msg;
		}
		else
		{
			// The left join keeps maillist rows whose newsletter_id has no match, so
			// newsletter_id, newsletter_name and active_ind can come back null for those rows.
			lc_newsletters = new DBCursor("__DBVARPrefix_c1", new string[] {"select n.newsletter_id,n.newsletter_name,m.email_addr,n.active_ind " +
						"from sr_enews_maillist m left join sr_enewsletter n on m.newsletter_id = n.newsletter_id " +
						"order by newsletter_name,email_addr "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lc_newsletters == null)
			{
				lc_newsletters = new DBCursor("__DBVARPrefix_c1", new string[] {"select n.newsletter_id,n.newsletter_name,m.email_addr,n.active_ind " +
							"from sr_enews_maillist m left join sr_enewsletter n on m.newsletter_id = n.newsletter_id " +
							"order by newsletter_name,email_addr "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor must be opened before the first Fetch and closed once the loop ends.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_newsletters);
			// This loop always runs its body once; a fetch that returns no row leaves SQLCode
			// nonzero, which skips the append and ends the loop.
			do
			{
				// The array is rebuilt from the locals on every pass, and Fetch writes the row
				// into it; the four casts below copy the values back into the locals.
				fetchValues = new IPBValue[] {lNewsletter_id, lNewsletter_name, lEmail_addr, lActive_ind};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_newsletters, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetchValues);
				lNewsletter_id = (PBString)fetchValues[0];
				lNewsletter_name = (PBString)fetchValues[1];
				lEmail_addr = (PBString)fetchValues[2];
				lActive_ind = (PBString)fetchValues[3];
				// SQLCode 0 means a row was read; any other value (end of data or an error) adds
				// nothing.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
				{
					// cnt is both the row count and the 1-based slot for the new entry, so three
					// fetched rows fill slots 1, 2 and 3.
					cnt++;
					ls_sub.newsletter_id = lNewsletter_id;
					ls_sub.newsletter_name = lNewsletter_name;
					ls_sub.email_address = lEmail_addr;
					ls_sub.active_ind = lActive_ind;
					((PBArray)ls_sub_list.subscriptions)[ls_sub_list.subscriptions.Extend((int)cnt)] = PBSystemFunctions.PBClone(ls_sub);
				}
			}
			while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
			// After the cursor closes, the success path sets neither ws_status nor ws_message on
			// the list.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_newsletters);
		}
		// Pos returns 0 when "database" does not occur in the login message, so PBSQL.Stop runs
		// only when the message mentions it.
		indx = PBSystemFunctions.Pos(err_msg, new PBString("database"));
		if (!(indx == (PBLong)new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ls_sub_list;
	}
	#endregion

	#region  ws_get_business_list 

	/// <summary>
	/// Returns business directory entries joined to their name records, ordered by company name,
	/// with status 0 and an empty message on success.
	/// </summary>
	[PBFunction("ws_get_business_list", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__business_list ws_get_business_list(PBString user_id, PBString password)
	{
		PBLong indx = PBLong.DefaultValue;
		PBLong cnt = PBLong.DefaultValue;
		PBLong err = PBLong.DefaultValue;
		PBLong lName_id = PBLong.DefaultValue;
		PBString lCompany_name = PBString.DefaultValue;
		PBString lPo_suburb = PBString.DefaultValue;
		PBString lTelephone = PBString.DefaultValue;
		PBString lEmail_address = PBString.DefaultValue;
		PBString lWeb_url = PBString.DefaultValue;
		PBString lStatus_ind = PBString.DefaultValue;
		PBString err_msg = PBString.DefaultValue;
		PBBoolean ret = PBBoolean.DefaultValue;
		c__bus_list_dets ls_bus = (c__bus_list_dets)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__bus_list_dets));
		c__business_list ls_bus_list = (c__business_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__business_list));
		c__login_result ls_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor lcsr_business = null;
		// lDone is the loop's exit flag: it starts at 0 and becomes 1 on the first fetch that does
		// not return a row.
		PBLong lDone = new PBLong(0);
		IPBValue[] fetchValues;
		// As in the other methods, a failed login skips the query and returns only the login
		// status and message.
		ls_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ret = ls_login.validated;
		err = ls_login.ws_status;
		err_msg = ls_login.ws_message;
		if (ret == new PBBoolean(false))
		{
			ls_bus_list.ws_status = err;
			ls_bus_list.ws_message = err_msg;
		}
		else
		{
			// The join runs from sr_bus_dir_dets, so a directory row without a matching name
			// record still appears, with null name_id, company_name, telephone and email_address.
			lcsr_business = new DBCursor("__DBVARPrefix_c1", new string[] {"select n.name_id,n.company_name,b.po_suburb,n.telephone,n.email_address,b.web_url,b.status_ind " +
						"from sr_bus_dir_dets b left join sr_new_name n on b.name_id = n.name_id " +
						"order by n.company_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lcsr_business == null)
			{
				lcsr_business = new DBCursor("__DBVARPrefix_c1", new string[] {"select n.name_id,n.company_name,b.po_suburb,n.telephone,n.email_address,b.web_url,b.status_ind " +
							"from sr_bus_dir_dets b left join sr_new_name n on b.name_id = n.name_id " +
							"order by n.company_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcsr_business);
			// Unlike the do-while above, this loop tests the flag first, but lDone is always 0 on
			// entry, so at least one fetch happens.
			while (lDone == (PBLong)new PBInt(0))
			{
				fetchValues = new IPBValue[] {lName_id, lCompany_name, lPo_suburb, lTelephone, lEmail_address, lWeb_url, lStatus_ind};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcsr_business, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetchValues);
				lName_id = (PBLong)fetchValues[0];
				lCompany_name = (PBString)fetchValues[1];
				lPo_suburb = (PBString)fetchValues[2];
				lTelephone = (PBString)fetchValues[3];
				lEmail_address = (PBString)fetchValues[4];
				lWeb_url = (PBString)fetchValues[5];
				lStatus_ind = (PBString)fetchValues[6];
				// A nonzero SQLCode stops the loop without adding the values from that fetch.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
				{
					lDone = (PBLong)new PBInt(1);;
				}
				else
				{
					// ls_bus is shared across rows, and the clone stored in slot cnt gives each
					// entry its own copy of the seven fields.
					cnt++;
					ls_bus.name_id = lName_id;
					ls_bus.po_suburb = lPo_suburb;
					ls_bus.web_url = lWeb_url;
					ls_bus.status_ind = lStatus_ind;
					ls_bus.email_address = lEmail_address;
					ls_bus.company_name = lCompany_name;
					ls_bus.telephone = lTelephone;
					((PBArray)ls_bus_list.business_det)[ls_bus_list.business_det.Extend((int)cnt)] = PBSystemFunctions.PBClone(ls_bus);
				}
			}
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lcsr_business);
			// Status 0 and an empty message are set only after the cursor is closed, whatever the
			// number of rows (including none).
			ls_bus_list.ws_status = (PBLong)new PBInt(0);
			ls_bus_list.ws_message = new PBString("");
		}
		// err_msg still holds the login message here, since the query path never changes it.
		indx = PBSystemFunctions.Pos(err_msg, new PBString("database"));
		if (!(indx == (PBLong)new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ls_bus_list;
	}
	#endregion

	#region  ws_get_subscriptions 

	/// <summary>
	/// Returns every active newsletter with a subscribed flag for the given email address, plus
	/// that address, status 0 and an empty message on success.
	/// </summary>
	[PBFunction("ws_get_subscriptions", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__mailing_lists ws_get_subscriptions(PBString user_id, PBString password, PBString email_address)
	{
		PBLong indx = PBLong.DefaultValue;
		PBLong cnt = PBLong.DefaultValue;
		PBLong err = PBLong.DefaultValue;
		PBString lNewsletter_id = PBString.DefaultValue;
		PBString lNewsletter_name = PBString.DefaultValue;
		PBString lActive_ind = PBString.DefaultValue;
		PBString lSubscribed = PBString.DefaultValue;
		PBString err_msg = PBString.DefaultValue;
		PBBoolean ret = PBBoolean.DefaultValue;
		// ls_nl is refilled for each active newsletter and cloned into ls_list.newsletters.
		c__newsletter_det ls_nl = (c__newsletter_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__newsletter_det));
		c__mailing_lists ls_list = (c__mailing_lists)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__mailing_lists));
		c__login_result ls_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor lc_newsletters = null;
		PBLong lDone = new PBLong(0);
		IPBValue[] fetchValues;
		IPBValue[] selectValues;
		ls_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		ret = ls_login.validated;
		err = ls_login.ws_status;
		err_msg = ls_login.ws_message;
		if (ret == new PBBoolean(false))
		{
			ls_list.ws_status = err;
			ls_list.ws_message = err_msg;
		}
		else
		{
			// This cursor reads all newsletters; inactive ones are filtered in the loop rather
			// than in the SQL.
			lc_newsletters = new DBCursor("__DBVARPrefix_c1", new string[] {"select newsletter_id,newsletter_name,active_ind " +
						"from sr_enewsletter " +
						"order by newsletter_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lc_newsletters == null)
			{
				lc_newsletters = new DBCursor("__DBVARPrefix_c1", new string[] {"select newsletter_id,newsletter_name,active_ind " +
							"from sr_enewsletter " +
							"order by newsletter_name "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_newsletters);
			// Fetches until SQLCode is nonzero, collecting only active newsletters.
			while (lDone == (PBLong)new PBInt(0))
			{
				fetchValues = new IPBValue[] {lNewsletter_id, lNewsletter_name, lActive_ind};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_newsletters, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, fetchValues);
				lNewsletter_id = (PBString)fetchValues[0];
				lNewsletter_name = (PBString)fetchValues[1];
				lActive_ind = (PBString)fetchValues[2];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
				{
					lDone = (PBLong)new PBInt(1);
				}
				else
				{
					// Only an active_ind of exactly "Y" is kept; for example, rows marked Y, N, Y
					// give cnt 2 and two entries.
					if (lActive_ind == new PBString("Y"))
					{
						cnt++;
						ls_nl.newsletter_id = lNewsletter_id;
						ls_nl.newsletter_name = lNewsletter_name;
						// Every collected newsletter starts as not subscribed; the second pass
						// flips this to "Y" where a maillist row exists.
						ls_nl.subcribed_ind = new PBString("N");
						((PBArray)ls_list.newsletters)[ls_list.newsletters.Extend((int)cnt)] = PBSystemFunctions.PBClone(ls_nl);
					}
				}
			}
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_newsletters);
			// cnt is reused as the 1-based index over the collected newsletters, so this pass runs
			// once per array entry, none when the array is empty.
			cnt = (PBLong)new PBInt(1);
			while (cnt <= PBSystemFunctions.UpperBound(ls_list.newsletters))
			{
				lNewsletter_id = ((c__newsletter_det)((PBArray)ls_list.newsletters)[cnt]).newsletter_id;
				selectValues = new IPBValue[] {lSubscribed};
				// The singleton select binds email_address and the current newsletter_id into the
				// where clause; only whether a row comes back matters, not the returned address.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select email_addr " +
							"from sr_enews_maillist " +
							"where email_addr = ", " and newsletter_id = ", " "}, new IPBValue[] {email_address, lNewsletter_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {email_address, lNewsletter_id}, selectValues, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				lSubscribed = (PBString)selectValues[0];
				// SQLCode 0 means a matching maillist row was found, so the entry at slot cnt is
				// marked subscribed; a not-found result leaves it at "N".
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
				{
					((c__newsletter_det)((PBArray)ls_list.newsletters)[ls_list.newsletters.Extend((int)cnt)]).subcribed_ind = new PBString("Y");
				}
				cnt += new PBLong(1);
			}
			// The requested address is echoed back with status 0 and an empty message after both
			// passes finish.
			ls_list.email_address = email_address;
			ls_list.ws_status = (PBLong)new PBInt(0);
			ls_list.ws_message = new PBString("");
		}
		// Stops the transaction only when "database" occurs in the login message.
		indx = PBSystemFunctions.Pos(err_msg, new PBString("database"));
		if (!(indx == (PBLong)new PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ls_list;
	}
	#endregion
#endregion

}
