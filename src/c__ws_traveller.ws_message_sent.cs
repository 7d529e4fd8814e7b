/*
 * Returns the messages a user has sent, after checking the user's login. A failed login returns
 * the list holding only the login status and message. Otherwise a second transaction is connected
 * with sqlca's connection settings, the user's responsible code is read through sqlca, and a
 * dynamic cursor over sr_message returns that code's sent messages, newest first. Each fetched row
 * is appended to message_dets, and the recipient and sender names are looked up on the second
 * transaction. Both connections are stopped before returning, sqlca only when the login message
 * lacks the word "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{
	#region " PowerObject Functions "
	[PBFunctionAttribute("ws_message_sent", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__message_list ws_message_sent(PBString user_id, PBString password)
	{
		PBLong li_ctr=PBLong.DefaultValue;
		PBLong li_msg_ctr=PBLong.DefaultValue;
		PBLong li_request_id=PBLong.DefaultValue;
		PBLong li_count=PBLong.DefaultValue;
		PBLong li_status=PBLong.DefaultValue;
		PBString ls_responsible_code=PBString.DefaultValue;
		PBString ls_sqlcmd=PBString.DefaultValue;
		PBString ls_message=PBString.DefaultValue;
		PBString ls_message_txt=PBString.DefaultValue;
		PBString ls_message_subject=PBString.DefaultValue;
		PBString ls_message_by=PBString.DefaultValue;
		PBString ls_read_ind=PBString.DefaultValue;
		PBString ls_sent_by_responsible_code=PBString.DefaultValue;
		PBString ls_sent_by_surname=PBString.DefaultValue;
		PBString ls_surname=PBString.DefaultValue;
		PBString ls_given_names=PBString.DefaultValue;
		PBString ls_message_to=PBString.DefaultValue;
		PBDateTime ldtm_message_date=PBDateTime.DefaultValue;
		PBBoolean lb_ok=PBBoolean.DefaultValue;
		// Second transaction, used only for the per-row name lookups, so those selects do not
		// overwrite sqlca.SQLCode, which the fetch loop tests.
		PBTransaction sqlcaError_temp=null;
		c__login_result lnv_login=(c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// The list returned on both paths: with only status and message after a failed login, or
		// with the fetched rows after a valid one.
		c__message_list lnv_messages=(c__message_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__message_list));
		DBCursor mycursor;
		IPBValue[] lookup_values;
		IPBValue[] fetch_values;
		IPBValue[] name_values;
		
		
		//////////////////////////////////////////////////////////////////////
		// $<function> ws.ws_message_sent()
		// $<arguments>
		//		(PBString) user_id
		//		(PBString) password
		// $<returns> c__message_list
		// $<description> reads messages sent by this user
		//////////////////////////////////////////////////////////////////////
		// $<body>
		
		lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// The status and message are copied here, so later code (the "database" test near the end)
		// can use ls_message.
		lb_ok = lnv_login.validated;
		li_status = lnv_login.ws_status;
		ls_message = lnv_login.ws_message;
		// On a failed login the list is returned before any connection is started, so nothing
		// needs stopping.
		if ((bool)(lb_ok == new PBBoolean(false))) {
			lnv_messages.ws_message = ls_message;
			lnv_messages.ws_status = li_status;
			return lnv_messages;
		}
		
		// create context
		
		sqlcaError_temp = (PBTransaction)CreateInstance(typeof(PBTransaction));
		// The second transaction copies sqlca's DBMS, Database, ServerName and DBParm, so it
		// reaches the same database on its own connection.
		sqlcaError_temp.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		sqlcaError_temp.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		sqlcaError_temp.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		sqlcaError_temp.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlcaError_temp, c__traveller.GetCurrentApplication().FreeDBLibraries);
		
		// get lookup code
		
		lookup_values = new IPBValue[] {
		ls_responsible_code};
		// upper() on both sides makes the user_id match case-insensitive. The result comes back
		// through lookup_values and is read out just below.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
		"select responsible_code     from sr_responsible    where upper (user_id)= upper (", 
		")"}, new IPBValue[] {
		user_id}), new DBOutputVarInfo[] {
		new DBOutputVarInfo(false)}), new IPBValue[] {
		user_id}, lookup_values, new PBDataType[] {
		PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_responsible_code = (PBString)lookup_values[0];
		
		// get messagre details
		
		ls_sqlcmd = new PBString("Select message_id, responsible_code, request_id, message_txt, subject_txt, sent_by_responsible_code, message_type, sent_time, read_ind FROM sr_message ") +new PBString("Where sent_by_responsible_code = ?");
		
		// Ordering by sent_time desc puts the newest message first in message_dets.
		ls_sqlcmd += new PBString(" Order by sent_time desc ");
		mycursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sqlcmd.Value, c__traveller.GetCurrentApplication().sqlca);
		if (mycursor == null) {
			mycursor = new DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		}
		// The single ? in the prepared statement is bound to the responsible code found above.
		PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mycursor, new DBStatement("__DBVARPrefix_mycursor"), new IPBValue[] {
		ls_responsible_code});
		do {
			fetch_values = new IPBValue[] {
			li_msg_ctr, 
			ls_sent_by_responsible_code, 
			li_request_id, 
			ls_message_txt, 
			ls_message_subject, 
			ls_responsible_code, 
			ls_message_by, 
			ldtm_message_date, 
			ls_read_ind};
			// The nine output types follow the select list. Note the mapping: column 2
			// (responsible_code) lands in ls_sent_by_responsible_code and column 6
			// (sent_by_responsible_code) in ls_responsible_code.
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, mycursor, new DBStatement(new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
			PBDataType.Long, 
			PBDataType.String, 
			PBDataType.Long, 
			PBDataType.String, 
			PBDataType.String, 
			PBDataType.String, 
			PBDataType.String, 
			PBDataType.DateTime, 
			PBDataType.String}, fetch_values);
			// The fetched values are read back from fetch_values in select-list order.
			li_msg_ctr = (PBLong)fetch_values[0];
			ls_sent_by_responsible_code = (PBString)fetch_values[1];
			li_request_id = (PBLong)fetch_values[2];
			ls_message_txt = (PBString)fetch_values[3];
			ls_message_subject = (PBString)fetch_values[4];
			ls_responsible_code = (PBString)fetch_values[5];
			ls_message_by = (PBString)fetch_values[6];
			ldtm_message_date = (PBDateTime)fetch_values[7];
			ls_read_ind = (PBString)fetch_values[8];
			// Only a successful fetch (SQLCode 0) adds a row. When the cursor runs out, SQLCode is
			// nonzero, so nothing is appended and the do-while ends.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
				
				// append to list
				
				li_count++;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).message_id = li_msg_ctr;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).request_id = li_request_id;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).message_txt = ls_message_txt;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).message_subject = ls_message_subject;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).message_date = ldtm_message_date;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).read_ind = ls_read_ind;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).sent_to_code = ls_sent_by_responsible_code;
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).sent_by_code = ls_responsible_code;
				
				// get recipient details
				
				ls_surname = new PBString("");
				// The name variables are cleared before each lookup, so the output slots start
				// empty for this row rather than holding the previous row's names.
				ls_given_names = new PBString("");
				ls_message_to = new PBString("");
				name_values = new IPBValue[] {
				ls_surname, 
				ls_given_names};
				// Recipient name: looked up by the code stored as sent_to_code, on the second
				// transaction, so sqlca.SQLCode still holds the fetch result.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select surname,given_names     from sr_responsible    where responsible_code = ", 
				" "}, new IPBValue[] {
				ls_sent_by_responsible_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)}), new IPBValue[] {
				ls_sent_by_responsible_code}, name_values, new PBDataType[] {
				PBDataType.String, 
				PBDataType.String}, sqlcaError_temp);
				ls_surname = (PBString)name_values[0];
				ls_given_names = (PBString)name_values[1];
				
				// PowerBuilder makes an expression null if any operand is null, so a null part is
				// turned into "" before the name is built.
				if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
					ls_surname = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
					ls_given_names = new PBString("");
				}
				// For example, given_names "Ann" and surname "" give "Ann " and trim to "Ann". If
				// both are empty, the result is "".
				ls_message_to = PBSystemFunctions.Trim(ls_given_names+new PBString(" ")+ls_surname);
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).send_to = ls_message_to;
				ls_surname = new PBString("");
				ls_given_names = new PBString("");
				ls_sent_by_surname = new PBString("");
				name_values = new IPBValue[] {
				ls_surname, 
				ls_given_names};
				// Sender name: the same lookup, by the code stored as sent_by_code (column 6 of
				// the fetch).
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select surname,given_names     from sr_responsible    where responsible_code = ", 
				" "}, new IPBValue[] {
				ls_responsible_code}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false)}), new IPBValue[] {
				ls_responsible_code}, name_values, new PBDataType[] {
				PBDataType.String, 
				PBDataType.String}, sqlcaError_temp);
				ls_surname = (PBString)name_values[0];
				ls_given_names = (PBString)name_values[1];
				
				if ((bool)PBSystemFunctions.IsNull(ls_surname)) {
					ls_surname = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(ls_given_names)) {
					ls_given_names = new PBString("");
				}
				// The sender's full name is built and trimmed the same way as the recipient's.
				ls_sent_by_surname = PBSystemFunctions.Trim(ls_given_names+new PBString(" ")+ls_surname);
				((c__message_details)((PBArray)lnv_messages.message_dets)[lnv_messages.message_dets.Extend((int)li_count)]).sent_by = ls_sent_by_surname;
			}
		} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)));
		
		// Disconnects the second transaction once the cursor loop has ended.
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlcaError_temp);
		
		// Pos returns 0 when "database" does not occur in the login message.
		li_ctr = PBSystemFunctions.Pos(ls_message, new PBString("database"));
		// sqlca is stopped only in that case. For example, a message without the word gives 0, and
		// sqlca is stopped.
		if ((bool)(li_ctr == new PBLong(0))) {
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// Each entry of message_dets is filled in fetch order, from entry 1 up to li_count.
		return lnv_messages;
		
		// $<body>
	}
	#endregion
}
