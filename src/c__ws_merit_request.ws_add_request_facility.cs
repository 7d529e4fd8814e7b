/*
 * Web service operations that link a facility to a request, and remove an address or a customer
 * name from a request. Each returns a c__ws_result carrying a status and a message. Every
 * operation first checks the caller's credentials with c__f_check_login.f_check_login; on a failed
 * login it copies that status and message into the result and never touches the database.
 * Otherwise it works through the application's shared sqlca transaction with autocommit off,
 * committing or rolling back after each statement according to SQLCode. Deletions are followed by
 * an audit entry built from the removed record's text, and each successful-login path ends by
 * deciding whether to call PBSQL.Stop on sqlca.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBWebSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__ws_merit_request : PBNonVisualObject 
{
	/// <summary>
	/// Shorthand values reused by the PBFunction attributes and by the output type arrays passed to
	/// PBSQL.Select below.
	/// </summary>
	private const PBModifier PublicModifier = PBModifier.None;
	private const PBFunctionType UserFunctionType = PBFunctionType.Function;
	private const PBDataType LongDataType = PBDataType.Long;
	private const PBDataType StringDataType = PBDataType.String;

	/// <summary>
	/// Links facility_id to request_id by adding a sr_req_facilities row with the next relation
	/// number, then records the facility's address in sr_req_addrs under type 'FACILITY'. Status 0
	/// means the facility row was inserted; -1 means it was not, and the message carries the
	/// database error text after "Error - ".
	/// </summary>
	[PBFunction("ws_add_request_facility",PublicModifier,UserFunctionType)]
	public virtual c__ws_result ws_add_request_facility(PBString user_id, PBString password, PBLong request_id, PBLong facility_id)
	{
		PBLong address_id = PBLong.DefaultValue;
		PBLong max_rel = PBLong.DefaultValue;
		PBLong new_rel = PBLong.DefaultValue;
		PBLong ws_status = PBLong.DefaultValue;
		PBLong db_code = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString ret_message = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		#region begincode
		c__ws_result res_request = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof(c__ws_result));
		c__login_result res_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof(c__login_result));
		// The login result is cloned, so the reads below come from this method's own copy.
		res_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = res_login.validated;
		ws_status = res_login.ws_status;
		ws_message = res_login.ws_message;
		// On a failed login the login's own status and message are returned unchanged, and no SQL
		// runs.
		if ((bool)(validated == new PBBoolean(false)))
		{
			ret_message = ws_message;
			res_request.ws_status = ws_status;
			res_request.ws_message = ws_message;
		}
		else
		{
			max_rel=new PBInt(0);
			IPBValue[] address_out = new IPBValue[1];
			address_out[0] = address_id;
			// Reads the facility's address_id; a null result is turned into 0 just below, so the
			// address insert always receives a number.
			PBSQL.Select(PBWebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select address_id     from sr_new_facility    where facility_id = ", " "}, new IPBValue[]{facility_id}) , new DBOutputVarInfo[]{new DBOutputVarInfo(false)}) , new IPBValue[]{facility_id} , address_out , new PBDataType[]{LongDataType}, c__traveller.GetCurrentApplication().sqlca);
			address_id = (PBLong)address_out[0];
			if ((bool)PBSystemFunctions.IsNull(address_id))
			{
				address_id=new PBInt(0);
			}
			IPBValue[] max_rel_out = new IPBValue[1];
			max_rel_out[0] = max_rel;
			// Finds the highest rel_no already used for this request and facility pair.
			PBSQL.Select(PBWebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select max (rel_no)    from sr_req_facilities    where facility_id = ", "    and request_id = ", " "}, new IPBValue[]{facility_id , request_id}) , new DBOutputVarInfo[]{new DBOutputVarInfo(false)}) , new IPBValue[]{facility_id , request_id} , max_rel_out , new PBDataType[]{LongDataType}, c__traveller.GetCurrentApplication().sqlca);
			max_rel = (PBLong)max_rel_out[0];
			// A null or zero maximum starts numbering at 1; otherwise the next number follows,
			// e.g. a maximum of 3 gives a new_rel of 4.
			if ((bool)(PBSystemFunctions.IsNull(max_rel) | max_rel == new PBInt(0)))
			{
				new_rel=new PBInt(1);
			}
			else
			{
				new_rel=max_rel+new PBInt(1);
			}
			// With autocommit off, each statement below is committed or rolled back explicitly on
			// the shared sqlca.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			PBSQL.Insert(PBWebSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_req_facilities (request_id,facility_id,rel_no)   values (", ",", ",", ")"}, new IPBValue[]{request_id , facility_id , new_rel}) , new IPBValue[]{request_id , facility_id , new_rel} , c__traveller.GetCurrentApplication().sqlca);
			// SQLCode 0 means the facility insert succeeded. That row is committed before the
			// address insert runs, so a rollback in the inner branch undoes only the address
			// insert.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Insert(PBWebSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_req_addrs (request_id,address_type,address_id)   values (", ",'FACILITY',", ")"}, new IPBValue[]{request_id , address_id}) , new IPBValue[]{request_id , address_id} , c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
				{
					PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				// The success status and message are set once the facility row is in, whichever
				// branch the address insert took.
				res_request.ws_status=new PBInt(0);
				res_request.ws_message=new PBString("Success - Facility linked to request ")+PBSystemFunctions.String(request_id);
			}
			else
			{
				res_request.ws_status=new PBInt(- 1);
				res_request.ws_message=new PBString("Error - ")+c__traveller.GetCurrentApplication().sqlca.SQLErrText;
			}
			// Pos returns 0 when "database" does not appear in the login message, and only in that
			// case is the sqlca connection stopped.
			db_code=PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if ((bool)(db_code == new PBInt(0)))
			{
				PBSQL.Stop(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return res_request;
		#endregion
	}

	/// <summary>
	/// Removes one address link from a request and, after a committed delete, writes an audit entry
	/// holding the address text. Status 0 is success; -1 returns the raw database error text after
	/// a rollback.
	/// </summary>
	[PBFunction("ws_delete_request_address",PublicModifier,UserFunctionType)]
	public virtual c__ws_result ws_delete_request_address(PBString user_id, PBString password, PBLong address_id, PBLong request_id)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong db_code = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString Address_1 = PBString.DefaultValue;
		PBString Address_2 = PBString.DefaultValue;
		PBString Address_3 = PBString.DefaultValue;
		PBString Address_4 = PBString.DefaultValue;
		PBString Address_5 = PBString.DefaultValue;
		PBString new_address = PBString.DefaultValue;
		PBString event_type = PBString.DefaultValue;
		PBString event_subtype = PBString.DefaultValue;
		PBString event_attribute_value = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		#region begincode
		c__ws_result res_request = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof(c__ws_result));
		c__login_result res_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof(c__login_result));
		res_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = res_login.validated;
		ws_status = res_login.ws_status;
		ws_message = res_login.ws_message;
		if ((bool)(validated == new PBBoolean(false)))
		{
			ws_status = res_login.ws_status;
			res_request.ws_message = ws_message;
			res_request.ws_status = ws_status;
		}
		else
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// Deletes the link between this request and this address; only a SQLCode of 0 leads to
			// the commit and the audit entry.
			PBSQL.Delete(PBWebSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_req_addrs where request_id = ", "    and address_id = ", " "}, new IPBValue[]{request_id , address_id}) , new IPBValue[]{request_id , address_id} , c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				res_request.ws_status=new PBInt(0);
				res_request.ws_message=new PBString("Success - address deleted from request ")+PBSystemFunctions.String(request_id);
				IPBValue[] address_out = new IPBValue[5];
				address_out[0] = Address_1;
				address_out[1] = Address_2;
				address_out[2] = Address_3;
				address_out[3] = Address_4;
				address_out[4] = Address_5;
				// Reads five address parts for the audit text: house number, suffix, street, type
				// and locality, in that order.
				PBSQL.Select(PBWebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ", " "}, new IPBValue[]{address_id}) , new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}) , new IPBValue[]{address_id} , address_out , new PBDataType[]{StringDataType, StringDataType, StringDataType, StringDataType, StringDataType}, c__traveller.GetCurrentApplication().sqlca);
				Address_1 = (PBString)address_out[0];
				Address_2 = (PBString)address_out[1];
				Address_3 = (PBString)address_out[2];
				Address_4 = (PBString)address_out[3];
				Address_5 = (PBString)address_out[4];
				// Each null part becomes an empty string, so the concatenation below never yields
				// null.
				if ((bool)PBSystemFunctions.IsNull(Address_1))
				{
					Address_1=new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(Address_2))
				{
					Address_2=new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(Address_3))
				{
					Address_3=new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(Address_4))
				{
					Address_4=new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(Address_5))
				{
					Address_5=new PBString("");
				}
				// A non-empty suffix that differs from the house number replaces it, e.g. "12" and
				// "12A" give "12A". An empty suffix, or one equal to the number, leaves the house
				// number as it is.
				if ((bool)(Address_1 != Address_2 & Address_2 != new PBString("")))
				{
					Address_1=Address_2;
				}
				// The number, street, type and locality are joined with single spaces and the ends
				// trimmed, e.g. "12A", "Main", "Street", "Town" give "12A Main Street Town". An
				// empty part in the middle still leaves a double space.
				new_address=PBSystemFunctions.Trim(Address_1+new PBString(" ")+Address_3+new PBString(" ")+Address_4+new PBString(" ")+Address_5);
				event_type=new PBString("REQUEST");
				event_subtype=new PBString("ADDRESS");
				event_attribute_value=PBSystemFunctions.String(request_id);
				// Records a delete ("D") under event REQUEST / ADDRESS, keyed by the request
				// number as text, with the address text as its value.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, event_type, event_subtype, new PBString("ADDRESS"), new PBString("D"), event_attribute_value, new_address, new PBString(""));
			}
			else
			{
				// On failure the message is the bare SQL error text, without the "Error - " prefix
				// used when linking a facility.
				res_request.ws_status=new PBInt(- 1);
				res_request.ws_message=c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The same check as in ws_add_request_facility: the connection is stopped only when
			// "database" does not appear in the login message.
			db_code=PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if ((bool)(db_code == new PBInt(0)))
			{
				PBSQL.Stop(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return res_request;
		#endregion
	}

	/// <summary>
	/// Removes a customer name from a request and, after a committed delete, audits the removed
	/// name's text. Status 0 is success; -1 returns the raw database error text after a rollback.
	/// </summary>
	[PBFunction("ws_delete_request_name",PublicModifier,UserFunctionType)]
	public virtual c__ws_result ws_delete_request_name(PBString user_id, PBString password, PBLong name_id, PBLong request_id)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong db_code = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString cust_name = PBString.DefaultValue;
		PBString event_type = PBString.DefaultValue;
		PBString event_subtype = PBString.DefaultValue;
		PBString event_attribute_value = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		#region begincode
		c__ws_result res_request = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof(c__ws_result));
		c__login_result res_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance (typeof(c__login_result));
		res_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = res_login.validated;
		ws_status = res_login.ws_status;
		ws_message = res_login.ws_message;
		if ((bool)(validated == new PBBoolean(false)))
		{
			ws_status = res_login.ws_status;
			res_request.ws_message = ws_message;
			res_request.ws_status = ws_status;
		}
		else
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// Deletes the link between this request and this name; only a SQLCode of 0 leads to
			// the commit and the audit entry.
			PBSQL.Delete(PBWebSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_req_names where request_id = ", "    and name_id = ", " "}, new IPBValue[]{request_id , name_id}) , new IPBValue[]{request_id , name_id} , c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			{
				PBSQL.Commit(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				res_request.ws_status=new PBInt(0);
				res_request.ws_message=new PBString("Success - Name deleted from request ")+PBSystemFunctions.String(request_id);
				IPBValue[] name_out = new IPBValue[2];
				name_out[0] = surname;
				name_out[1] = given_names;
				// Fetches the surname and given names of the removed name_id for the audit text.
				PBSQL.Select(PBWebSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_names     from sr_new_name    where name_id = ", " "}, new IPBValue[]{name_id}) , new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}) , new IPBValue[]{name_id} , name_out , new PBDataType[]{StringDataType, StringDataType}, c__traveller.GetCurrentApplication().sqlca);
				surname = (PBString)name_out[0];
				given_names = (PBString)name_out[1];
				// Nulls become empty strings so the joined name below is never null.
				if ((bool)PBSystemFunctions.IsNull(surname))
				{
					surname=new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(given_names))
				{
					given_names=new PBString("");
				}
				// Given names come first, e.g. "Mary Ann" and "Smith" give "Mary Ann Smith". If
				// either part is empty, Trim removes the leftover space.
				cust_name=PBSystemFunctions.Trim(given_names+new PBString(" ")+surname);
				event_type=new PBString("REQUEST");
				event_subtype=new PBString("CUSTOMER NAME");
				event_attribute_value=PBSystemFunctions.String(request_id);
				// Records a delete ("D") under event REQUEST / CUSTOMER NAME with attribute NAME,
				// keyed by the request number, with the customer name as its value.
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, event_type, event_subtype, new PBString("NAME"), new PBString("D"), event_attribute_value, cust_name, new PBString(""));
			}
			else
			{
				res_request.ws_status=new PBInt(- 1);
				res_request.ws_message=c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The same login-message check as the other operations decides whether the connection
			// is stopped.
			db_code=PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if ((bool)(db_code == new PBInt(0)))
			{
				PBSQL.Stop(PBWebSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return res_request;
		#endregion
	}

}
