/*
 * Web-service functions that check a login, change merit-request data in the database and report
 * the outcome as a c__ws_result holding a status and a message. ws_modify_address reads the stored
 * address fields and the request's address description and type. It updates and commits each group
 * only when some value differs, then writes one audit entry per changed field.
 * ws_delete_request_facility removes one facility row from a request and commits it. Both work on
 * the application's shared sqlca transaction, turn AutoCommit off before writing, and end by
 * disconnecting it unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroup("ws_merit_request", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Runs in two independent phases on the same address_id: first the nine detail columns in
	/// sr_new_address, then the description and type in sr_req_addrs for this request. Each phase
	/// is skipped entirely when nothing differs. If neither phase runs, this method sets no status
	/// or message on the result, so the caller gets whatever c__ws_result holds by default. Status
	/// 0 means success and -1 means a database error, with the error text as the message.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_modify_address", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__ws_result ws_modify_address(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id, c__address_details address_dets)
	{
		// Every column this method selects is read back as a string, so this one type fills both
		// output type arrays.
		const Sybase.PowerBuilder.PBDataType string_type = Sybase.PowerBuilder.PBDataType.String;
		// Holds the login status, which is only returned when the login fails; later results set
		// their own status.
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Position of "database" in the login message, used at the end to decide whether to
		// disconnect.
		Sybase.PowerBuilder.PBLong nPos = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Keeps the login check's message for the final disconnect test; the result's own message
		// is stored separately.
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_house_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_addr_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_addr_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_gis_x = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString new_gis_y = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_house_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_addr_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_addr_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_gis_x = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString old_gis_y = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_table = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_addresstype = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_keyfield = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_oldvalue = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_newvalue = Sybase.PowerBuilder.PBString.DefaultValue;
		// Set when the detail update fails, so that a later successful request update does not
		// overwrite the -1 status and error text with "Success".
		bool detail_failed = false;
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		//------------------------------------------------------------------
		//  Description		:	Procedure to modify certain part of new address details.
		//------------------------------------------------------------------
      c__ws_result ws_modify_address_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
      c__login_result l_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
      c__st_rs_code_ret l_st_rs_code_ret = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// The login result is cloned, so the fields read below belong to this call's copy.
		l_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = l_login_result.validated;
		ws_status = l_login_result.ws_status;
		ws_message = l_login_result.ws_message;
		// A failed login returns the status and message from the login check itself, before sqlca
		// is touched.
		if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			ws_modify_address_result.ws_status = ws_status;
			ws_modify_address_result.ws_message = ws_message;
			return ws_modify_address_result;
		}

		// Every statement below runs on this one application-wide transaction object, so its
		// AutoCommit setting and connection state are shared with other code.
		var sqlca = c__traveller.GetCurrentApplication().sqlca;
		// The table, address type and key field are the same for every audit entry written by this
		// method, including the request-level fields.
		s_table = new Sybase.PowerBuilder.PBString("ADDRESS");
		s_addresstype = new Sybase.PowerBuilder.PBString("DETAIL");
		address_id = address_dets.address_id;
		// The key field is the address id as text; for address_id 1234 every audit entry gets
		// "1234".
		s_keyfield = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)address_id);
		new_house_no = address_dets.house_number;
		new_house_suffix = address_dets.house_suffix;
		new_street_name = address_dets.street_name;
		new_street_type = address_dets.street_type;
		new_locality = address_dets.locality;
		new_postcode = address_dets.postcode;
		new_property_no = address_dets.property_no;
		new_gis_x = address_dets.gis_x_coord;
		new_gis_y = address_dets.gis_y_coord;
		new_addr_type = address_dets.address_type;
		new_addr_desc = address_dets.address_desc;

		// current address details
		Sybase.PowerBuilder.IPBValue[] address_values = new Sybase.PowerBuilder.IPBValue[] { old_house_no, old_house_suffix, old_street_name, old_street_type, old_locality, old_postcode, old_property_no, old_gis_x, old_gis_y };
		// One output descriptor per selected column; the count of nine must match the select list
		// and the address_values array.
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] address_output = new Sybase.PowerBuilder.DB.DBOutputVarInfo[9];
		Sybase.PowerBuilder.PBDataType[] address_types = new Sybase.PowerBuilder.PBDataType[9];
		for (int idx = 0; idx < address_output.Length; idx++)
		{
			address_output[idx] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			address_types[idx] = string_type;
		}
		// The statement is built from text fragments with the bound values placed between them.
		// The fragment count is one more than the value count: here two fragments surround the
		// single address_id.
		Sybase.PowerBuilder.DB.DBStatement address_select = new Sybase.PowerBuilder.DB.DBStatement(
			new string[] { "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no,   gis_x_coord,gis_y_coord     from sr_new_address    where address_id = ", " " },
			new Sybase.PowerBuilder.IPBValue[] { address_id });
		// Wraps the select with its output descriptors so PBSQL.Select knows how many values come
		// back and where they go.
		address_select = new Sybase.PowerBuilder.DB.DBStatement(address_select, address_output);
		// Fills address_values in column order. SQLCode is not checked here, so a missing row
		// leaves the old values as they were before the call.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, address_select, new Sybase.PowerBuilder.IPBValue[] { address_id }, address_values, address_types, sqlca);
		// The indexes follow the select's column order: house number first and GIS Y coordinate
		// last. Reordering either one would compare and audit the wrong fields.
		old_house_no = (Sybase.PowerBuilder.PBString)address_values[0];
		old_house_suffix = (Sybase.PowerBuilder.PBString)address_values[1];
		old_street_name = (Sybase.PowerBuilder.PBString)address_values[2];
		old_street_type = (Sybase.PowerBuilder.PBString)address_values[3];
		old_locality = (Sybase.PowerBuilder.PBString)address_values[4];
		old_postcode = (Sybase.PowerBuilder.PBString)address_values[5];
		old_property_no = (Sybase.PowerBuilder.PBString)address_values[6];
		old_gis_x = (Sybase.PowerBuilder.PBString)address_values[7];
		old_gis_y = (Sybase.PowerBuilder.PBString)address_values[8];
		// Database nulls become empty strings, so an empty incoming value counts as equal to a
		// null column and produces no update or audit entry.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_house_no)) old_house_no = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_house_suffix)) old_house_suffix = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_street_name)) old_street_name = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_street_type)) old_street_type = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_locality)) old_locality = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_postcode)) old_postcode = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_property_no)) old_property_no = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_gis_x)) old_gis_x = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_gis_y)) old_gis_y = new Sybase.PowerBuilder.PBString("");

		// The negated AND of all nine comparisons is true when at least one field differs.
		// Changing only the postcode still rewrites all nine columns.
		if (!(bool)(new_house_no == old_house_no & new_house_suffix == old_house_suffix & new_street_name == old_street_name & new_street_type == old_street_type & new_locality == old_locality & new_postcode == old_postcode & new_property_no == old_property_no & new_gis_x == old_gis_x & new_gis_y == old_gis_y))
		{
			// AutoCommit is off so the update is committed only by the explicit Commit after a
			// zero SQLCode.
			sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
			// Eleven text fragments surround ten bound values: the nine new fields in SET order,
			// then address_id in the WHERE clause.
			Sybase.PowerBuilder.DB.DBStatement address_update = new Sybase.PowerBuilder.DB.DBStatement(
				new string[] { "update sr_new_address    set house_number = ", ",   house_no_suffix = ", ",   street_name = ", ",   type_name = ", ",   locality_name = ", ",   postcode = ", ",   property_no = ", ",   gis_x_coord = ", ",   gis_y_coord = ", "    where address_id = ", " " },
				new Sybase.PowerBuilder.IPBValue[] { new_house_no, new_house_suffix, new_street_name, new_street_type, new_locality, new_postcode, new_property_no, new_gis_x, new_gis_y, address_id });
			Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, address_update,
				new Sybase.PowerBuilder.IPBValue[] { new_house_no, new_house_suffix, new_street_name, new_street_type, new_locality, new_postcode, new_property_no, new_gis_x, new_gis_y, address_id }, sqlca);
			// SQLCode 0 is the only case treated as success. Any other value takes the error
			// branch with sqlca's error text.
			if ((bool)(sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				// The commit comes before the audit calls, so audit entries are written only after
				// the address change is stored.
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
				ws_modify_address_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
				ws_modify_address_result.ws_message = new Sybase.PowerBuilder.PBString("Success");
				// Each field that changed gets its own audit entry with action "M", the field
				// label, and the old and new values. Changing house number and postcode, for
				// example, writes two entries.
				if ((bool)(new_house_no != old_house_no))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("HOUSE NUMBER"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_house_no, new_house_no);
				if ((bool)(new_house_suffix != old_house_suffix))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("HOUSE NO SUFFIX"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_house_suffix, new_house_suffix);
				if ((bool)(new_street_name != old_street_name))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("STREET NAME"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_street_name, new_street_name);
				if ((bool)(new_street_type != old_street_type))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("STREET TYPE"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_street_type, new_street_type);
				if ((bool)(new_locality != old_locality))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("LOCALITY NAME"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_locality, new_locality);
				if ((bool)(new_postcode != old_postcode))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("POSTCODE"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_postcode, new_postcode);
				if ((bool)(new_property_no != old_property_no))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("PROPERTY NO"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_property_no, new_property_no);
				if ((bool)(new_gis_x != old_gis_x))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("GIS X COORD"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_gis_x, new_gis_x);
				if ((bool)(new_gis_y != old_gis_y))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("GIS Y COORD"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_gis_y, new_gis_y);
			}
			else
			{
				// Marks the detail phase as failed. The request-level phase below still runs, but
				// its success cannot reset this status.
				ws_modify_address_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
				ws_modify_address_result.ws_message = sqlca.SQLErrText;
				detail_failed = true;
			}
		}

		// current request address description and type
		Sybase.PowerBuilder.IPBValue[] request_values = new Sybase.PowerBuilder.IPBValue[] { old_addr_desc, old_addr_type };
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] request_output = new Sybase.PowerBuilder.DB.DBOutputVarInfo[2];
		Sybase.PowerBuilder.PBDataType[] request_types = new Sybase.PowerBuilder.PBDataType[2];
		for (int idx = 0; idx < request_output.Length; idx++)
		{
			request_output[idx] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			request_types[idx] = string_type;
		}
		Sybase.PowerBuilder.DB.DBStatement request_select = new Sybase.PowerBuilder.DB.DBStatement(
			new string[] { "select addr_description,address_type     from sr_req_addrs    where address_id = ", "    and request_id = ", " " },
			new Sybase.PowerBuilder.IPBValue[] { address_id, request_id });
		request_select = new Sybase.PowerBuilder.DB.DBStatement(request_select, request_output);
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_select, new Sybase.PowerBuilder.IPBValue[] { address_id, request_id }, request_values, request_types, sqlca);
		old_addr_desc = (Sybase.PowerBuilder.PBString)request_values[0];
		old_addr_type = (Sybase.PowerBuilder.PBString)request_values[1];
		// Nulls become empty strings here too, so the comparison below treats a null column and an
		// empty new value as equal.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_addr_desc)) old_addr_desc = new Sybase.PowerBuilder.PBString("");
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)old_addr_type)) old_addr_type = new Sybase.PowerBuilder.PBString("");

		// The request row is updated only when the description or the type differs; both columns
		// are written together.
		if (!(bool)(old_addr_desc == new_addr_desc & old_addr_type == new_addr_type))
		{
			sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
			Sybase.PowerBuilder.DB.DBStatement request_update = new Sybase.PowerBuilder.DB.DBStatement(
				new string[] { "update sr_req_addrs    set address_type = ", ",   addr_description = ", "    where address_id = ", "    and request_id = ", " " },
				new Sybase.PowerBuilder.IPBValue[] { new_addr_type, new_addr_desc, address_id, request_id });
			Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, request_update,
				new Sybase.PowerBuilder.IPBValue[] { new_addr_type, new_addr_desc, address_id, request_id }, sqlca);
			if ((bool)(sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
				// Success is reported only if the detail phase did not fail. If only this phase
				// ran, it sets status 0 and "Success" on its own.
				if (!detail_failed)
				{
					ws_modify_address_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					ws_modify_address_result.ws_message = new Sybase.PowerBuilder.PBString("Success");
				}
				// The description is audited with its raw old and new text.
				if ((bool)(new_addr_desc != old_addr_desc))
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("ADDR DESCRIPTION"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, old_addr_desc, new_addr_desc);
				// The type is audited by description rather than by raw code. Each code is looked
				// up under code number 35 by changing only s_key1 on the same structure before
				// each lookup.
				if ((bool)(new_addr_type != old_addr_type))
				{
					l_st_rs_code_ret.s_code_no = new Sybase.PowerBuilder.PBInt(35);
					l_st_rs_code_ret.s_key1 = old_addr_type;
					s_oldvalue = c__f_rs_get_code_desc.f_rs_get_code_desc(l_st_rs_code_ret);
					l_st_rs_code_ret.s_key1 = new_addr_type;
					s_newvalue = c__f_rs_get_code_desc.f_rs_get_code_desc(l_st_rs_code_ret);
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, s_table, s_addresstype, new Sybase.PowerBuilder.PBString("ADDR TYPE"), new Sybase.PowerBuilder.PBString("M"), s_keyfield, s_oldvalue, s_newvalue);
				}
			}
			else
			{
				// A failed request update reports -1 with sqlca's error text and rolls back. This
				// replaces any earlier "Success" from the detail phase in the result.
				ws_modify_address_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
				ws_modify_address_result.ws_message = sqlca.SQLErrText;
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
			}
		}

		// The test uses the login check's message. Pos returns 0 when "database" is absent, and
		// only then is sqlca disconnected.
		nPos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
		if ((bool)(nPos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
		}
	  return ws_modify_address_result;
	}


	/// <summary>
	/// Deletes the facility row matching both request_id and facility_id. On success it returns
	/// status 0 and a message naming the request; on failure it returns -1 and "Error - " followed
	/// by the database error text. The login check, the shared sqlca and the final disconnect rule
	/// work the same way as in ws_modify_address.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_delete_request_facility", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__ws_result ws_delete_request_facility(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong facility_id)
	{
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong nPos = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		//  procedure to delete a request's facility
      c__ws_result ws_delete_request_facility_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
      c__login_result l_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		// A rejected login returns the status and message from the login check without reaching
		// the database.
		l_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		validated = l_login_result.validated;
		ws_status = l_login_result.ws_status;
		ws_message = l_login_result.ws_message;
		if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			ws_delete_request_facility_result.ws_status = ws_status;
			ws_delete_request_facility_result.ws_message = ws_message;
			return ws_delete_request_facility_result;
		}

		var sqlca = c__traveller.GetCurrentApplication().sqlca;
		// AutoCommit is turned off so the delete is kept only by the Commit in the success branch.
		sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
		// Two text fragments plus a trailing one surround the two bound keys, request_id first and
		// then facility_id.
		Sybase.PowerBuilder.DB.DBStatement facility_delete = new Sybase.PowerBuilder.DB.DBStatement(
			new string[] { "delete from sr_req_facilities where request_id = ", "    and facility_id = ", " " },
			new Sybase.PowerBuilder.IPBValue[] { request_id, facility_id });
		Sybase.PowerBuilder.DB.PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, facility_delete,
			new Sybase.PowerBuilder.IPBValue[] { request_id, facility_id }, sqlca);
		// Only SQLCode 0 counts as success; any other code goes to the error branch.
		if ((bool)(sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
			ws_delete_request_facility_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
			// The message appends the request id as text; for request 42 it reads "Success -
			// Facility delete from request 42".
			ws_delete_request_facility_result.ws_message = new Sybase.PowerBuilder.PBString("Success - Facility delete from request ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_id);
		}
		else
		{
			ws_delete_request_facility_result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
			// The database error text is prefixed with "Error - " here, unlike ws_modify_address,
			// which returns the text alone.
			ws_delete_request_facility_result.ws_message = new Sybase.PowerBuilder.PBString("Error - ") + sqlca.SQLErrText;
		}

		// As in ws_modify_address, sqlca is disconnected only when the login message does not
		// contain "database".
		nPos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
		if ((bool)(nPos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca);
		}
	  return ws_delete_request_facility_result;
	}

}
