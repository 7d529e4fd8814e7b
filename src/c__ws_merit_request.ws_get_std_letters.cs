/*
 * Checks a user's credentials and then returns either the list of standard letters read from the
 * database or the bookmark data for one request. Both methods clone the result of f_check_login,
 * copy its status and message, and return early when validation fails. The letter method fills its
 * list from a dynamic cursor on the application's shared sqlsa and sqlca objects. The bookmark
 * method hands the work to an output helper object. Both finish by calling Stop on sqlca when the
 * login message contains "database".
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[PBGroup("ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject
{
	[PBFunctionAttribute("ws_get_std_letters", PBModifier.None, PBFunctionType.Other)]
	public virtual c__std_letters_list ws_get_std_letters(PBString user_id, PBString password)
	{
		PBLong ws_status=PBLong.DefaultValue;
		PBLong pivot=PBLong.DefaultValue;
		PBInt cnt=PBInt.DefaultValue;
		PBString letter_name=PBString.DefaultValue;
		PBString doc_name=PBString.DefaultValue;
		PBString ws_message=PBString.DefaultValue;
		PBBoolean validated=PBBoolean.DefaultValue;
		c__std_letters_list std_ltrlist;
		c__login_result login_status;
		DBCursor get_letter;
		IPBValue[] ioBase;
		std_ltrlist = (c__std_letters_list)this.CreateInstance(typeof(c__std_letters_list));
		
		// The validated flag, status and message taken from this clone decide every later branch.
		login_status = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_status.validated;
		ws_status = login_status.ws_status;
		ws_message = login_status.ws_message;
		
		
		// The status is set before the validation check, so failed and successful calls both carry
		// it, but the message is copied only on failure.
		std_ltrlist.ws_status = ws_status;
		if(validated==false) 
		{
			std_ltrlist.ws_message = ws_message;
			// error during login
			return std_ltrlist;
		}
		
		get_letter = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		// The statement is prepared into sqlsa against sqlca and opened below through the cursor.
		// It skips the CASERPT letter code and sorts by letter name.
		PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, new PBString("select letter_name, doc_name from sr_std_letters where letter_code not in ('CASERPT') order by letter_name").Value, c__traveller.GetCurrentApplication().sqlca);
		if(get_letter==(null))
		{
			get_letter = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
		}
		PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, get_letter, new DBStatement("__DBVARPrefix_lc_mycursor"), null);
		
		do
		{
			// The array is rebuilt on each pass so Fetch can write both string columns into it
			// before they are read back out.
			ioBase = new IPBValue[]{letter_name,doc_name};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, get_letter, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String}, ioBase);
			letter_name = (PBString)ioBase[0];
			doc_name = (PBString)ioBase[1];
			// A SQLCode of 0 means a row arrived, and any other value both skips storing and ends
			// the loop.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0))
			{
				// found document 
				// next line gets around NULL bug in PB 6.0
				if(PBSystemFunctions.IsNull((PBAny)doc_name)==true)
				{
					// A null doc name is stored as an empty string, so document_path is not left
					// null.
					doc_name = new PBString("");
				}
				
				// cnt starts at 0 and is raised before use, so rows land at positions 1, 2, 3 and
				// so on, with Extend growing the list to that size first.
				cnt = (PBInt)((PBLong)(cnt)+(PBLong)(new PBInt(1)));
				((c__std_letters)std_ltrlist.list[std_ltrlist.list.Extend((int)(PBLong)cnt)]).document_title = letter_name;
				((c__std_letters)std_ltrlist.list[std_ltrlist.list.Extend((int)(PBLong)cnt)]).document_path = doc_name;
			}
			
		}
		while(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0));
		
		// The cursor is closed however the loop ended.
		PBSQL.Close(PBSession.CurrentSession.rtthis, get_letter);
		
		// Pos returns 0 when "database" is absent, so Stop runs only when the login message holds
		// that word.
		pivot = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if(pivot!=new PBInt(0))
		{
			// error during document retrieval		
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		
		return std_ltrlist;
		
	}
	[PBFunctionAttribute("ws_get_bookmarks", PBModifier.None, PBFunctionType.Other)]
	public virtual c__request_bookmarks ws_get_bookmarks(PBString user_id, PBString password, PBLong request_id)
	{
		PBLong ws_status=PBLong.DefaultValue;
		PBLong pivot=PBLong.DefaultValue;
		PBString request_key=PBString.DefaultValue;
		PBString ws_message=PBString.DefaultValue;
		PBBoolean validated=PBBoolean.DefaultValue;
		c__u_rs_nvo_dwsrv_output rs;
		c__request_bookmarks bookmrk_data;
		c__login_result login_status;
		bookmrk_data = (c__request_bookmarks)this.CreateInstance(typeof(c__request_bookmarks));
		
		login_status = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = login_status.validated;
		ws_status = login_status.ws_status;
		ws_message = login_status.ws_message;
		
		
		
		request_key = PBSystemFunctions.String((PBAny)(request_id));
		if(validated==false) 
		{
			bookmrk_data.ws_status = ws_status;
			bookmrk_data.ws_message = ws_message;
			// error during login
			return bookmrk_data;
		}
		
		rs = (c__u_rs_nvo_dwsrv_output)this.CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));
		// This replaces the object created earlier, so its status and message come from
		// of_get_bookmark_data and not from the login.
		bookmrk_data = PBSystemFunctions.PBClone(rs.of_get_bookmark_data(request_id));
		
		pivot = PBSystemFunctions.Pos(ws_message, new PBString("database"));
		if(pivot!=new PBInt(0))
		{
			// error during dataobject retrieval 		
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		
		return bookmrk_data;
		
	}
}
