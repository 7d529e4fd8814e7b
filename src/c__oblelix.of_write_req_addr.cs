/*
 * Creates service requests and lists the service types and request types they can use, all through
 * the application's shared sqlca transaction. createrequest sets ib_db_save to true and then runs
 * load, check, settings and save steps in turn. Row writers such as of_write_req_addr and
 * of_set_inst_text set that flag to false when an insert fails, and createrequest reads it at the
 * end to choose between a success or error result. servicelist opens the connection and sets
 * ib_db_connection. requestlist reuses that connection and connects only if the flag is still
 * false.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__oblelix : PBNonVisualObject
{
	/// <summary>
	/// Inserts one sr_req_addrs row as its own explicit transaction, committing it on success and
	/// rolling back only this insert on failure.
	/// </summary>
	[PBFunction("of_write_req_addr", PBModifier.Private, PBFunctionType.Function)]
	private void of_write_req_addr(PBLong a_req_id, PBLong a_addr_id, PBString a_type, PBString a_class, PBString a_desc)
	{
		PBLong il_req_id = PBLong.DefaultValue;
		PBLong il_addr_id = PBLong.DefaultValue;
		PBString ls_addr_type = PBString.DefaultValue;
		PBString ls_addr_class = PBString.DefaultValue;
		PBString ls_addr_desc = PBString.DefaultValue;


		il_req_id = a_req_id;
		il_addr_id = a_addr_id;
		ls_addr_type = a_type;
		ls_addr_class = a_class;
		ls_addr_desc = a_desc;
		// With AutoCommit off, the insert is not final until the Commit or Rollback below, so a
		// failed insert can be undone on its own.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

		PBSQL.Insert(
			PBSession.CurrentSession.rtthis, 
			new DBStatement(new string[]{
			"insert INTO sr_req_addrs    (request_id,   address_id,   address_type,   address_class,   addr_description)   VALUES (",
			",   ",
			",   ",
			",   ",
			",   ",
			")"},new IPBValue[]{il_req_id, il_addr_id, ls_addr_type, ls_addr_class, ls_addr_desc}), 
			new IPBValue[]{il_req_id, il_addr_id, ls_addr_type, ls_addr_class, ls_addr_desc}, 
			c__traveller.GetCurrentApplication().sqlca);
		// A zero SQLCode means the insert succeeded; any other value rolls it back and clears
		// ib_db_save.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		else
		{
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ib_db_save = new PBBoolean(false);
		}
		// AutoCommit is set back to true on both branches, so later statements on the shared sqlca
		// commit on their own again.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
	}
	/// <summary>
	/// Stores free text as numbered parts of up to 250 characters in sr_req_inst_texts. It issues
	/// no commit or rollback itself, so the parts follow whatever AutoCommit state sqlca is in.
	/// </summary>
	[PBFunction("of_set_inst_text", PBModifier.Private, PBFunctionType.Function)]
	private void of_set_inst_text(PBLong a_req_id, PBString a_text)
	{
		PBLong sl_sqlcode = PBLong.DefaultValue;
		PBLong il_req_id = PBLong.DefaultValue;
		PBInt sl_nosize = PBInt.DefaultValue;
		PBInt sl_pos = PBInt.DefaultValue;
		PBInt sl_num = PBInt.DefaultValue;
		PBInt sl_idx = PBInt.DefaultValue;
		PBString ls_text = PBString.DefaultValue;
		PBString sl_test_text = PBString.DefaultValue;
		PBString sl_full = PBString.DefaultValue;
		PBString sl_sub = PBString.DefaultValue;

		ls_text = a_text;
		il_req_id = a_req_id;
		// The trimmed text is what gets split and stored, so leading and trailing spaces are
		// dropped.
		sl_test_text = PBSystemFunctions.Trim(ls_text);
		sl_nosize = (PBInt)PBSystemFunctions.Len(sl_test_text);
		// Text that is null, or empty after trimming, writes no rows.
		if (sl_nosize < (PBLong)1 | PBSystemFunctions.IsNull(ls_text))
		{
			return;
		}
		sl_num = new PBInt(0);
		sl_pos = new PBInt(1);
		sl_full = new PBString("Y");
		while (sl_full == new PBString("Y"))
		{
			// pos + 249 is the last character a full 250-character part would cover. For 600
			// characters, pos 1 gives 250 and pos 251 gives 500, both below 600, so these parts
			// are full. Pos 501 gives 750, which is at least 600, so the last part takes 600 - 501
			// + 1 = 100 characters and the loop stops.
			sl_idx = (PBInt)(sl_pos + (PBLong)new PBInt(249));
			if (sl_idx >= sl_nosize)
			{
				// Exactly 250 characters give 1 + 249 = 250 >= 250, so a single part of length 250
				// is written and the loop ends at once.
				sl_idx = (PBInt)(sl_nosize - sl_pos + (PBLong)new PBInt(1));
				sl_full = new PBString("N");
			}
			else
			{
				sl_idx = new PBInt(250);
			}
			sl_sub = PBSystemFunctions.Mid(sl_test_text, sl_pos, sl_idx);
			// Part numbers start at 1 and rise by one for each part, keeping the text's order.
			sl_num = (PBInt)(sl_num + (PBLong)new PBInt(1));
			// Moving pos by the part's length makes the next part start right after the previous
			// one.
			sl_pos = (PBInt)(sl_pos + (PBLong)sl_idx);
			PBSQL.Insert(
				PBSession.CurrentSession.rtthis, 
				new DBStatement(new string[]{
				"insert INTO sr_req_inst_texts    (request_id,   part_no,   part_text)   VALUES (",
				",   ",
				",   ",
				")"},new IPBValue[]{il_req_id, sl_num, sl_sub}), 
				new IPBValue[]{il_req_id, sl_num, sl_sub}, 
				c__traveller.GetCurrentApplication().sqlca);
			sl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A failed part sets ib_db_save to false, but the loop goes on to write the remaining
			// parts.
			if (sl_sqlcode != (PBLong)new PBInt(0))
			{
				ib_db_save = new PBBoolean(false);
			}
		}
	}
	/// <summary>
	/// Returns request_id 0 with status -1 when the basic checks fail. Otherwise it saves the
	/// request and reports success or the stored error from the outcome in ib_db_save.
	/// </summary>
	[PBFunction("createrequest", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_creation createrequest(c__request_input st_inp_req)
	{
		PBLong l_new_reqid = PBLong.DefaultValue;
		c__request_creation st_creation = (c__request_creation)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
		
		of_setup_prop_trans();
		// Setting ib_db_save to true before any step means that only failures from this call can
		// leave it false when it is checked after of_save_request.
		ib_db_save = new PBBoolean(true);
		// get input data from request structure
		of_load_input(st_inp_req);
		if(of_check_basics() == new PBBoolean(false))
		{
			st_creation.request_id = (PBLong)new PBInt(0);
			st_creation.ws_status = (PBLong)new PBInt(-1);
			// errormessage is appended after the fixed prefix, so callers get both the stage and
			// the reason.
			st_creation.ws_message = new PBString("CRM data validation/check failed - ") + errormessage;
			return st_creation;
		}
		of_get_settings();
		of_process_nas();
		of_save_request(il_req_id);
		// On success, the result carries the new il_req_id and the count-only, SMS and email
		// outcomes. On failure, request_id is 0 and the status and message come from error_status
		// and errormessage.
		if(ib_db_save == new PBBoolean(true))
		{
			l_new_reqid = il_req_id;
			st_creation.request_id = l_new_reqid;
			st_creation.ws_status = (PBLong)new PBInt(0);
			st_creation.ws_message = new PBString("");
			st_creation.count_only = istr_count_only;
			st_creation.sms_sent = ib_sms_sent;
			st_creation.email_sent = ib_email_sent;
			st_creation.sms_message = istr_sms_msg;
			st_creation.email_message = istr_email_msg;
		}
		else
		{
			l_new_reqid = (PBLong)new PBInt(0);
			st_creation.request_id = l_new_reqid;
			st_creation.ws_status = (PBLong)error_status;
			st_creation.ws_message = errormessage;
		}
		return st_creation;
	}
	/// <summary>
	/// Connects, marks the connection open, and returns the names of active service types in
	/// alphabetical order in service_name, starting at index 1.
	/// </summary>
	[PBFunction("servicelist", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__st_rs_service servicelist()
	{
		PBLong sl_sqlcode = PBLong.DefaultValue;
		PBInt sl_idx = PBInt.DefaultValue;
		PBInt l_connectresult = PBInt.DefaultValue;
		PBString sl_svce = PBString.DefaultValue;
		c__st_rs_service st_svcelist = (c__st_rs_service)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_service));
		DBCursor c_svclist = null;

		l_connectresult = of_setup_transaction();
		// On a connect failure the list carries diagnostics instead of names. Entry 1 holds the
		// result code and the SQL error text, and entry 2 is empty.
		if(l_connectresult != new PBInt(0))
		{
			st_svcelist.service_name[st_svcelist.service_name.Extend(1)] = PBSystemFunctions.String(l_connectresult) + new PBString("/") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			// Extend(2) leaves the array with exactly two entries, so callers can tell this
			// diagnostic list apart by its shape.
			st_svcelist.service_name[st_svcelist.service_name.Extend(2)] = new PBString("");
			return st_svcelist;
		}
		ib_db_connection = new PBBoolean(true);
		ib_db_save = new PBBoolean(true);
		if (c_svclist == null)
		{
			c_svclist = new DBCursor("__DBVARPrefix_c1",new string[]{
				"   select service_name    from sr_service_types    where active_ind = 'Y'    order by service_name "}, null, 
				c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, c_svclist);
		// Move all service list records into the structure
		sl_idx = new PBInt(0);
		// sl_sqlcode starts at its default of 0, so at least one fetch runs. Any nonzero code from
		// a fetch, such as end of data or an error, skips the store, and the while test then ends
		// the loop.
		while(sl_sqlcode == (PBLong)new PBInt(0))
		{
			var fetchArgs = new IPBValue[1];
			fetchArgs[0] = sl_svce;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_svclist, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, fetchArgs);
			sl_svce = (PBString)fetchArgs[0];
			sl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if(sl_sqlcode != (PBLong)new PBInt(0))
			{
				continue;
			}
			sl_idx = (PBInt)(sl_idx + (PBLong)new PBInt(1));
			// Extend(sl_idx) grows the array to the new index, so the names fill positions 1 to n
			// with no gaps.
			st_svcelist.service_name[st_svcelist.service_name.Extend(sl_idx)] = sl_svce;
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, c_svclist);
		return st_svcelist;
	}
	/// <summary>
	/// Returns the names of active request types for the service named in service, in alphabetical
	/// order. It connects only if no connection was marked open, and returns an empty structure on
	/// a connect or lookup failure.
	/// </summary>
	[PBFunction("requestlist", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__st_rs_service requestlist(PBString service)
	{
		PBLong sl_sqlcode = PBLong.DefaultValue;
		PBInt sl_idx = PBInt.DefaultValue;
		PBInt l_connectresult = PBInt.DefaultValue;
		PBString sl_svccd = PBString.DefaultValue;
		PBString sl_reqty = PBString.DefaultValue;
		c__st_rs_service st_service = (c__st_rs_service)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_service));
		DBCursor c_requestlist = null;

		if (ib_db_connection == new PBBoolean(false))
		{
			l_connectresult = of_setup_transaction();
			if (l_connectresult != new PBInt(0))
			{
				return st_service;
			}
			ib_db_connection = new PBBoolean(true);
			ib_db_save = new PBBoolean(true);
		}
		var selectArgs = new IPBValue[1];
		selectArgs[0] = sl_svccd;
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
			"select service_code     from sr_service_types    where service_name = ",
			" "}, new IPBValue[]{service}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{service}, selectArgs, new PBDataType[]{PBDataType.String}, 
			c__traveller.GetCurrentApplication().sqlca);
		sl_svccd = (PBString)selectArgs[0];
		// A nonzero SQLCode, including no row matching the name, returns the empty structure
		// without opening the cursor.
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
		{
			return st_service;
		}
		if (c_requestlist == null)
		{
			c_requestlist = new DBCursor("__DBVARPrefix_c1",new string[]{
				"   select request_name    from sr_request_types    where active_ind = 'Y' and    service_code = ",
				"    order by request_name "}, new IPBValue[]{sl_svccd}, 
				c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, c_requestlist);
		sl_idx = new PBInt(0);
		// This uses the same fetch loop as servicelist: a nonzero SQLCode from any fetch ends it
		// without storing a value.
		while(sl_sqlcode == (PBLong)new PBInt(0))
		{
			var fetchArgs = new IPBValue[1];
			fetchArgs[0] = sl_reqty;
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_requestlist, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, fetchArgs);
			sl_reqty = (PBString)fetchArgs[0];
			sl_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if(sl_sqlcode != (PBLong)new PBInt(0))
			{
				continue;
			}
			sl_idx = (PBInt)(sl_idx + (PBLong)new PBInt(1));
			// Request names go into the service_name array, because the method reuses the
			// structure type that servicelist returns.
			st_service.service_name[st_service.service_name.Extend(sl_idx)] = sl_reqty;
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, c_requestlist);
		return st_service;
	}
}
