/*
 * Implements two portal web-service functions, and each one first checks the caller's user_id and
 * password through f_portal_login. If the login fails, the function returns only that login's
 * message and status in an otherwise empty result. For officers, ws_get_chat_log opens a private
 * transaction built from the application's sqlca settings. It then either reads and marks the
 * unread messages addressed to the caller, or returns the two-way conversation with one named
 * officer together with that officer's online flag. ws_community_dir_srch passes the search input
 * to a community directory object and returns a copy of its list. Both functions end by
 * disconnecting the shared sqlca unless the login message contains 'database'.
 */
using System;
using Sybase.PowerBuilder;


[Sybase.PowerBuilder.PBGroupAttribute("ws_portal", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_portal: Sybase.PowerBuilder.PBNonVisualObject {

	/// <summary>
	/// Returns a c__chat_log_list. A received_ind of exactly 'N' selects inbox mode, and any other
	/// value selects conversation mode. In conversation mode, from_officer_code names the other
	/// party and is also the officer whose online_ind is reported. A validated caller whose user
	/// type is not OFFICER gets a list with no rows and no officer status, although the private
	/// transaction is still connected and stopped.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_chat_log", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__chat_log_list ws_get_chat_log(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString received_ind, Sybase.PowerBuilder.PBString from_officer_code) {
		Sybase.PowerBuilder.PBLong rtn = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Row counter shared by both cursor loops. It starts at the PBLong default of 0 and is
		// raised before each store, so the first fetched row lands at index 1.
		Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_Message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_user_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_portal_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_chat_guid = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_from_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_to_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_chat_txt = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_chat_status = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString login_to_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_from_officer_status = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBDateTime ldt_chat_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		c__portal_login l_ret_dets = (c__portal_login)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__chat_log_list l_chat_log_list = (c__chat_log_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__chat_log_list));
		Sybase.PowerBuilder.PBTransaction tr_1 = null;
		Sybase.PowerBuilder.DB.DBCursor csr_1 = null;
		Sybase.PowerBuilder.DB.DBCursor csr_2 = null;
		// Cloning the login result gives this call its own copy. Only its validated flag, status,
		// message, user type and portal id are read from it.
		l_ret_dets = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		lb_validated = l_ret_dets.s_validated;
		ll_status = l_ret_dets.ws_status;
		ls_Message = l_ret_dets.ws_message;
		ls_user_type = l_ret_dets.s_user_type;
		ls_portal_id = l_ret_dets.s_portal_id;
		// On a failed login no database work is done, and the returned list carries only the
		// login's message and status.
		if(lb_validated == new Sybase.PowerBuilder.PBBoolean(false)) {
			l_chat_log_list.ws_message = ls_Message;
			l_chat_log_list.ws_status = ll_status;
		}
		else {
			// This transaction object copies the connection settings of sqlca and is connected on
			// its own. The per-row updates and commits below therefore run on a connection other
			// than the one the cursors and selects use, so they do not overwrite sqlca.SQLCode,
			// which the fetch loops test.
			tr_1 = (Sybase.PowerBuilder.PBTransaction)CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			tr_1.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			tr_1.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			tr_1.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			tr_1.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			tr_1.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr_1, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Upper makes the user-type test case-insensitive, so 'officer' and 'Officer' both
			// pass.
			if(Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_user_type) == new Sybase.PowerBuilder.PBString("OFFICER")) {
				Sybase.PowerBuilder.IPBValue[] luv_1 = new Sybase.PowerBuilder.IPBValue[] { login_to_officer };
				// Maps the login user_id to the officer's responsible_code, comparing both sides
				// in upper case. The result, held in login_to_officer, is the caller's identity in
				// every later query.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select responsible_code " + 
			"    from sr_responsible " + 
			"   where upper (user_id)= upper (", 
			")", }, 
					new Sybase.PowerBuilder.IPBValue[] { user_id }), 
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), 
				new Sybase.PowerBuilder.IPBValue[] { user_id }, luv_1, 
				new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, 
				c__traveller.GetCurrentApplication().sqlca);
				login_to_officer = (Sybase.PowerBuilder.PBString)luv_1[0];
				// Only exactly 'N' picks inbox mode; 'n', 'Y' or an empty string all take the
				// conversation branch.
				if(received_ind == new Sybase.PowerBuilder.PBString("N")) {
					string s_ref_1 = "__DBVARPrefix_c1";
					// Cursor over messages to the caller still flagged received_ind = 'N'. Each
					// row is joined to the sender's sr_responsible row to build a display name
					// from given names and surname, with null parts treated as empty.
					csr_1 = new Sybase.PowerBuilder.DB.DBCursor(s_ref_1, new string[] { "select chat_guid,from_officer,to_officer,chat_date,chat_txt," + 
						"   'OfficerName' = isnull (given_names,'')+ ' ' + isnull (surname,'')" + 
						"     from sr_portal_chat_log " + 
						"     join sr_responsible on sr_portal_chat_log.from_officer = sr_responsible.responsible_code " + 
						"     where to_officer = ", 
						" and received_ind = 'N' ", }, 
						new Sybase.PowerBuilder.IPBValue[] { login_to_officer }, 
						c__traveller.GetCurrentApplication().sqlca);
					if(csr_1 == null) {
						csr_1 = new Sybase.PowerBuilder.DB.DBCursor((s_ref_1), new string[] { "select chat_guid,from_officer,to_officer,chat_date,chat_txt," + 
					"   'OfficerName' = isnull (given_names,'')+ ' ' + isnull (surname,'')" + 
					"     from sr_portal_chat_log " + 
					"     join sr_responsible on sr_portal_chat_log.from_officer = sr_responsible.responsible_code " + 
					"     where to_officer = ", 
					" and received_ind = 'N' ", }, 
						new Sybase.PowerBuilder.IPBValue[] { login_to_officer }, 
						c__traveller.GetCurrentApplication().sqlca);
					}
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_1);
					// Fetch-then-test loop that does one fetch per pass into the six host
					// variables, copied back out of luv_2. Once sqlca.SQLCode turns non-zero (no
					// more rows, or an error), that pass stores nothing and the loop ends. An
					// empty result therefore runs one pass and adds no rows.
					do {
						Sybase.PowerBuilder.IPBValue[] luv_2 = new Sybase.PowerBuilder.IPBValue[] { ls_chat_guid, ls_from_officer, ls_to_officer, ldt_chat_date, ls_chat_txt, ls_officer_name };
						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { 
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), 
							new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, luv_2);
						ls_chat_guid = (Sybase.PowerBuilder.PBString)luv_2[0];
						ls_from_officer = (Sybase.PowerBuilder.PBString)luv_2[1];
						ls_to_officer = (Sybase.PowerBuilder.PBString)luv_2[2];
						ldt_chat_date = (Sybase.PowerBuilder.PBDateTime)luv_2[3];
						ls_chat_txt = (Sybase.PowerBuilder.PBString)luv_2[4];
						ls_officer_name = (Sybase.PowerBuilder.PBString)luv_2[5];
						if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)) {
							i = i + new Sybase.PowerBuilder.PBInt(1);
							// Every field is written through Extend(i) at the same index i, so all
							// four values of the fetched row land in one element. chat_status is
							// left unset in this mode.
							l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].from_officer_code = ls_from_officer;
							l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].from_officer_name = ls_officer_name;
							l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].chat_datetime = ldt_chat_date;
							l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].chat_txt = ls_chat_txt;
							// With AutoCommit off, each row's received_ind = 'Y' update is its own
							// unit: it is committed when tr_1 reports SQLCode 0 and rolled back
							// otherwise. A failed update neither stops the loop nor removes the
							// row already added to the list.
							tr_1.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
							Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update sr_portal_chat_log " + 
					"   set received_ind = 'Y' " + 
					"   where chat_guid = ", 
					" " }, 
									new Sybase.PowerBuilder.IPBValue[] { ls_chat_guid }), 
									new Sybase.PowerBuilder.IPBValue[] { ls_chat_guid }, tr_1);
							if(tr_1.SQLCode == new Sybase.PowerBuilder.PBInt(0)) {
								Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr_1);
							}
							else {
								Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr_1);
							}
						}
					} while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
					// Closes the inbox cursor on sqlca; tr_1 stays connected until it is stopped
					// below.
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_1);
				}
				else {
					// Conversation rows are read only when from_officer_code is neither null nor
					// empty. Otherwise the list stays empty, but the online-status lookup below
					// still runs.
					if(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(from_officer_code) | from_officer_code == new Sybase.PowerBuilder.PBString(""))) {
						string s_ref_2 = "__DBVARPrefix_c2";
						// Selects messages in both directions between the caller and
						// from_officer_code, newest first. The four bound values pair the caller
						// as recipient with the other officer as sender, then the reverse. The
						// name column always comes from the sender's row, so it switches between
						// the two officers from row to row.
						csr_2 = new Sybase.PowerBuilder.DB.DBCursor(s_ref_2, new string[] { "select chat_guid,from_officer,to_officer,chat_date,chat_txt" + 
							"   ,'OfficerName' = isnull (given_names,'')+ ' ' + isnull (surname,'')" + 
							"   from sr_portal_chat_log " + 
							"   join sr_responsible on sr_portal_chat_log.from_officer = sr_responsible.responsible_code " + 
							"   where (to_officer = ", 
							" and from_officer = ", 
							")" + 
							"   or (to_officer = ", 
							" and from_officer = ", 
							")" + 
							"   order by chat_date desc ", }, 
							new Sybase.PowerBuilder.IPBValue[] { login_to_officer, from_officer_code, from_officer_code, login_to_officer }, 
							c__traveller.GetCurrentApplication().sqlca);
						if(csr_2 == null) {
							csr_2 = new Sybase.PowerBuilder.DB.DBCursor((s_ref_2), new string[] { "select chat_guid,from_officer,to_officer,chat_date,chat_txt" + 
						"   ,'OfficerName' = isnull (given_names,'')+ ' ' + isnull (surname,'')" + 
						"   from sr_portal_chat_log " + 
						"   join sr_responsible on sr_portal_chat_log.from_officer = sr_responsible.responsible_code " + 
						"   where (to_officer = ", 
						" and from_officer = ", 
						")" + 
						"   or (to_officer = ", 
						" and from_officer = ", 
						")" + 
						"   order by chat_date desc ", }, 
							new Sybase.PowerBuilder.IPBValue[] { login_to_officer, from_officer_code, from_officer_code, login_to_officer }, 
							c__traveller.GetCurrentApplication().sqlca);
						}
						// Opened on sqlca like the inbox cursor, with the same fetch-and-test loop
						// shape, but here no rows are updated.
						Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_2);
						do {
							Sybase.PowerBuilder.IPBValue[] luv_3 = new Sybase.PowerBuilder.IPBValue[] { ls_chat_guid, ls_from_officer, ls_to_officer, ldt_chat_date, ls_chat_txt, ls_officer_name };
							Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { 
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), 
								new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), 
								new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, luv_3);
							ls_chat_guid = (Sybase.PowerBuilder.PBString)luv_3[0];
							ls_from_officer = (Sybase.PowerBuilder.PBString)luv_3[1];
							ls_to_officer = (Sybase.PowerBuilder.PBString)luv_3[2];
							ldt_chat_date = (Sybase.PowerBuilder.PBDateTime)luv_3[3];
							ls_chat_txt = (Sybase.PowerBuilder.PBString)luv_3[4];
							ls_officer_name = (Sybase.PowerBuilder.PBString)luv_3[5];
							if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)) {
								i = i + new Sybase.PowerBuilder.PBInt(1);
								l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].from_officer_code = ls_from_officer;
								l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].from_officer_name = ls_officer_name;
								l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].chat_datetime = ldt_chat_date;
								l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].chat_txt = ls_chat_txt;
								// Direction is judged per row against the caller's code. For
								// example, with login_to_officer 'A', a row from 'A' to 'B' is
								// 'Sent' and a row from 'B' to 'A' is 'Received'. A row matching
								// neither keeps whatever status the previous row left.
								if(ls_from_officer == login_to_officer) {
									ls_chat_status = new Sybase.PowerBuilder.PBString("Sent");
								}
								else {
									if(ls_to_officer == login_to_officer) {
										ls_chat_status = new Sybase.PowerBuilder.PBString("Received");
									}
								}
								l_chat_log_list.chat_log_dets[l_chat_log_list.chat_log_dets.Extend((int)(i))].chat_status = ls_chat_status;
							}
						} while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
						Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, csr_2);
					}
					// Reads the online_ind of from_officer_code on sqlca. In conversation mode
					// this runs whether or not any messages were read.
					Sybase.PowerBuilder.IPBValue[] luv_4 = new Sybase.PowerBuilder.IPBValue[] { ls_from_officer_status };
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select online_ind " + 
					"    from sr_responsible " + 
					"   where responsible_code = ", 
					" " }, 
						new Sybase.PowerBuilder.IPBValue[] { from_officer_code }), 
						new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), 
						new Sybase.PowerBuilder.IPBValue[] { from_officer_code }, luv_4, 
						new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, 
						c__traveller.GetCurrentApplication().sqlca);
					ls_from_officer_status = (Sybase.PowerBuilder.PBString)luv_4[0];
					// A null or empty online_ind is reported as 'N', so from_officer_status is
					// always filled for officers in conversation mode.
					if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_from_officer_status) | ls_from_officer_status == new Sybase.PowerBuilder.PBString("")) {
						ls_from_officer_status = new Sybase.PowerBuilder.PBString("N");
					}
					l_chat_log_list.from_officer_status = ls_from_officer_status;
				}
			}
			// Disconnects the private transaction on every validated path, whether or not the
			// caller is an officer.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr_1);
		}
		// Pos returns 0 when 'database' does not occur in the login message, and Pos is
		// case-sensitive. Only in that case is the shared sqlca disconnected, so a message
		// containing 'database' skips this step. The check runs after both failed and successful
		// logins.
		rtn = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_Message, new Sybase.PowerBuilder.PBString("database"));
		if(rtn == new Sybase.PowerBuilder.PBInt(0)) {
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return l_chat_log_list;
	}

	/// <summary>
	/// Returns the directory search result for a validated login. The search, and the message and
	/// status in that result, come from uo_srch_com_directory on a newly created
	/// c__nvo_community_directory.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_community_dir_srch", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__com_directory_srch_list ws_community_dir_srch(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, c__com_directory_srch_input srch_param) {
		Sybase.PowerBuilder.PBLong ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_Message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_user_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_portal_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__portal_login l_ret_dets = (c__portal_login)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__com_directory_srch_list l_directory_srch_list = (c__com_directory_srch_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__com_directory_srch_list));
		c__nvo_community_directory nvo_1 = null;
		l_ret_dets = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		lb_validated = l_ret_dets.s_validated;
		ll_status = l_ret_dets.ws_status;
		ls_Message = l_ret_dets.ws_message;
		ls_user_type = l_ret_dets.s_user_type;
		ls_portal_id = l_ret_dets.s_portal_id;
		// A failed login returns an empty list carrying only the login's message and status.
		if(lb_validated == new Sybase.PowerBuilder.PBBoolean(false)) {
			l_directory_srch_list.ws_message = ls_Message;
			l_directory_srch_list.ws_status = ll_status;
		}
		else {
			nvo_1 = (c__nvo_community_directory)CreateInstance(typeof(c__nvo_community_directory));
			// The cloned search result replaces the list created above, so on success none of the
			// login's message or status is copied into it.
			l_directory_srch_list = Sybase.PowerBuilder.PBSystemFunctions.PBClone(nvo_1.uo_srch_com_directory(srch_param));
		}
		// Same rule as in ws_get_chat_log: sqlca is disconnected unless the login message contains
		// 'database', on both the failed and the successful path.
		l_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_Message, new Sybase.PowerBuilder.PBString("database"));
		if(l_pos == new Sybase.PowerBuilder.PBInt(0)) {
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return l_directory_srch_list;
	}
}
