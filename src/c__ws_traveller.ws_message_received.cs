/*
 * Returns the messages addressed to a user as a c__message_list, after checking the user id and
 * password through c__f_check_login.f_check_login. On failed login it only copies the login status
 * and message into the result. Otherwise it maps the user id to a responsible code and runs a
 * dynamic cursor over sr_message on the application connection, newest first. It also opens a
 * second connection, temp_trans, to look up the sender's and recipient's display names for each
 * fetched row. Once the loop ends, temp_trans is disconnected, and the application connection may
 * be disconnected as well.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	[PBGroupAttribute("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
	public partial class c__ws_traveller : PBNonVisualObject
	{
		[PBFunctionAttribute("ws_message_received", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__message_list ws_message_received(PBString user_id, PBString password, PBString archived)
		{
			PBLong ll_status = PBLong.DefaultValue;
			PBLong li_count = PBLong.DefaultValue;
			PBLong ll_message_id = PBLong.DefaultValue;
			PBLong ll_request_id = PBLong.DefaultValue;
			PBLong li_db_error = PBLong.DefaultValue;
			PBString ls_responsible = PBString.DefaultValue;
			PBString ls_sqlstmt = PBString.DefaultValue;
			PBString ls_message_txt = PBString.DefaultValue;
			PBString ls_message_subject = PBString.DefaultValue;
			PBString ls_sent_by_responsible_code = PBString.DefaultValue;
			PBString ls_message_details = PBString.DefaultValue;
			PBString ls_sent_to_responsible_code = PBString.DefaultValue;
			PBString ls_surname = PBString.DefaultValue;
			PBString ls_given_names = PBString.DefaultValue;
			PBString ls_sent_to = PBString.DefaultValue;
			PBString ls_sent_by = PBString.DefaultValue;
			PBString ls_message = PBString.DefaultValue;
			PBString ls_read_ind = PBString.DefaultValue;
			PBDateTime ldt_sent_time = PBDateTime.DefaultValue;
			PBBoolean lb_validated = PBBoolean.DefaultValue;
			PBTransaction temp_trans = null;
			c__login_result lr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__message_list lr_message_list = (c__message_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__message_list));
			DBCursor mycursor = null;
			// The cloned login result replaces the instance created just above. Its validated,
			// ws_status and ws_message fields drive everything after this point.
			lr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			lb_validated = lr_login_result.validated;
			ll_status = lr_login_result.ws_status;
			ls_message = lr_login_result.ws_message;
			// A failed login returns a list with no message rows, only the status and text that
			// f_check_login produced.
			if ((bool)(lb_validated == new PBBoolean(false)))
			{
				lr_message_list.ws_message = ls_message;
				lr_message_list.ws_status = ll_status;
			}
			else
			{
				// Builds a separate transaction from the DBMS, Database, ServerName and DBParm of
				// the application's sqlca. The name lookups later run on this connection while the
				// sr_message cursor is open on sqlca.
				temp_trans = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
				temp_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
				temp_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
				temp_trans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
				temp_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
				PBSQL.Start(PBSession.CurrentSession.rtthis, temp_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
				IPBValue[] temp_SelectInValues = new IPBValue[] { user_id };
				IPBValue[] temp_SelectStatementInputs = new IPBValue[] { user_id };
				IPBValue[] temp_ResponsibleOutValues = new IPBValue[] { ls_responsible };
				PBDataType[] temp_SelectOutTypes = new PBDataType[] { PBDataType.String };
				// Both sides are upper-cased, so the user id matches the responsible_code
				// regardless of case. If no row is found, ls_responsible keeps its previous value.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
					"select responsible_code     from sr_responsible    where upper (user_id)= upper (",
					")"}, temp_SelectInValues),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), temp_SelectStatementInputs, temp_ResponsibleOutValues, temp_SelectOutTypes, c__traveller.GetCurrentApplication().sqlca);
				ls_responsible = ((PBString)(temp_ResponsibleOutValues[0]));
				// The responsible code is bound to the ? placeholder when the cursor is opened,
				// not concatenated into the text.
				ls_sqlstmt = (new PBString("Select message_id, responsible_code, request_id, message_txt, subject_txt, sent_by_responsible_code, message_type, sent_time, read_ind FROM sr_message ") + new PBString("Where responsible_code = ?"));
				IPBValue[] temp_OpenInputs = new IPBValue[] { ls_responsible };
				// The read_ind filter is added only when archived is neither null nor empty. For
				// example, archived "Y" produces "... Where responsible_code = ? and read_ind = ?
				// order by sent_time desc" with inputs {responsible code, "Y"}, and the two inputs
				// must stay in that order.
				if ((bool)(!(PBSystemFunctions.IsNull(archived) | archived == new PBString(""))))
				{
					ls_sqlstmt = (ls_sqlstmt + new PBString(" and read_ind = ?"));
					temp_OpenInputs = new IPBValue[] { ls_responsible, archived };
				}
				ls_sqlstmt = (ls_sqlstmt + new PBString(" order by sent_time desc"));
				mycursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				// The statement is prepared into the application's sqlsa against sqlca.
				// OpenDynamically3 then opens mycursor on it, supplying temp_OpenInputs for the
				// placeholders.
				PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sqlstmt.Value, c__traveller.GetCurrentApplication().sqlca);
				if ((mycursor == null))
				{
					mycursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
				}
				PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, mycursor, new DBStatement("__DBVARPrefix_mycursor"), temp_OpenInputs);
				// The body runs at least once, and each pass fetches the next row. The loop
				// continues while sqlca.SQLCode is 0 and stops at the first fetch that returns no
				// row or fails.
				do
				{
					// Positions in this array and in the type list must match the nine columns of
					// the select in order. The seventh column, message_type, lands in
					// ls_message_details.
					IPBValue[] temp_FetchValues = new IPBValue[] { ll_message_id, ls_sent_to_responsible_code, ll_request_id, ls_message_txt, ls_message_subject, ls_sent_by_responsible_code, ls_message_details, ldt_sent_time, ls_read_ind };
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, mycursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.String }, temp_FetchValues);
					ll_message_id = ((PBLong)(temp_FetchValues[0]));
					ls_sent_to_responsible_code = ((PBString)(temp_FetchValues[1]));
					ll_request_id = ((PBLong)(temp_FetchValues[2]));
					ls_message_txt = ((PBString)(temp_FetchValues[3]));
					ls_message_subject = ((PBString)(temp_FetchValues[4]));
					ls_sent_by_responsible_code = ((PBString)(temp_FetchValues[5]));
					ls_message_details = ((PBString)(temp_FetchValues[6]));
					ldt_sent_time = ((PBDateTime)(temp_FetchValues[7]));
					ls_read_ind = ((PBString)(temp_FetchValues[8]));
					// Only a successful fetch adds an entry. A fetch with a nonzero SQLCode leaves
					// the list unchanged and ends the loop.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
						// li_count is the 1-based position of the current message. The first row
						// fills entry 1, the second entry 2, and so on, in sent_time descending
						// order.
						li_count = li_count + 1;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].message_id = ll_message_id;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].request_id = ll_request_id;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].message_txt = ls_message_txt;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].message_subject = ls_message_subject;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].message_date = ldt_sent_time;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].read_ind = ls_read_ind;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].sent_to_code = ls_sent_to_responsible_code;
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].sent_by_code = ls_sent_by_responsible_code;
						// The name variables are reset before each lookup, so values from an
						// earlier row are not used to build this row's recipient name.
						ls_surname = new PBString("");
						ls_given_names = new PBString("");
						ls_sent_to = new PBString("");
						IPBValue[] temp_SelectOutValues = new IPBValue[] { ls_surname, ls_given_names };
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
							"select surname,given_names     from sr_responsible    where responsible_code = ",
							" "}, new IPBValue[] { ls_sent_to_responsible_code }),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_sent_to_responsible_code }, temp_SelectOutValues, new PBDataType[] { PBDataType.String, PBDataType.String }, temp_trans);
						ls_surname = ((PBString)(temp_SelectOutValues[0]));
						ls_given_names = ((PBString)(temp_SelectOutValues[1]));
						// Null name parts become empty strings, so the concatenation below always
						// yields a string.
						if ((bool)(PBSystemFunctions.IsNull(ls_surname)))
						{
							ls_surname = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_given_names)))
						{
							ls_given_names = new PBString("");
						}
						// Trim removes the separator space when one part is empty. Given "Ann" and
						// surname "", the result is "Ann"; when both parts are empty, it is "".
						ls_sent_to = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].send_to = ls_sent_to;
						ls_surname = new PBString("");
						ls_given_names = new PBString("");
						ls_sent_by = new PBString("");
						IPBValue[] temp_SelectOutValues2 = new IPBValue[] { ls_surname, ls_given_names };
						// This sender lookup has the same shape as the recipient lookup, also on
						// temp_trans, keyed by sent_by_responsible_code.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
							"select surname,given_names     from sr_responsible    where responsible_code = ",
							" "}, new IPBValue[] { ls_sent_by_responsible_code }),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ls_sent_by_responsible_code }, temp_SelectOutValues2, new PBDataType[] { PBDataType.String, PBDataType.String }, temp_trans);
						ls_surname = ((PBString)(temp_SelectOutValues2[0]));
						ls_given_names = ((PBString)(temp_SelectOutValues2[1]));
						if ((bool)(PBSystemFunctions.IsNull(ls_surname)))
						{
							ls_surname = new PBString("");
						}
						if ((bool)(PBSystemFunctions.IsNull(ls_given_names)))
						{
							ls_given_names = new PBString("");
						}
						ls_sent_by = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
						lr_message_list.message_dets[lr_message_list.message_dets.Extend((int)(li_count))].sent_by = ls_sent_by;
					}
				}
				while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
				// The extra connection is released after the cursor loop, whether or not any rows
				// were fetched.
				PBSQL.Stop(PBSession.CurrentSession.rtthis, temp_trans);
				// Pos returns 0 when "database" does not occur in the login message. The
				// application's sqlca is disconnected only in that case.
				li_db_error = PBSystemFunctions.Pos(ls_message, new PBString("database"));
				if ((bool)(li_db_error == new PBInt(0)))
				{
					PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
			// Returns the same object in both branches. On a successful login with no matching
			// messages, message_dets holds no entries.
			return lr_message_list;
		}
	}
