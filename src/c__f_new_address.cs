/*
 * Saves an address for a web-service call and reports the outcome in a c__ws_result. When no
 * address id is passed, all fields go to f_create_new_address. When an id is passed, the stored
 * sr_new_address row is read and compared with the input. A change to house number, suffix,
 * street, type or locality also goes through f_create_new_address, giving a new entry rather than
 * an edit. Otherwise only postcode, property number and road type can change in place: each one
 * that differs gets an audit entry, then a single UPDATE is committed or rolled back.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_new_address", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_new_address: PBFunction_Object
{
	#region PowerBuilder function "f_new_address" ("velsavik.pbl") [c:\devt\merit\belnenor\velsavik.pbl]

	/// <summary>
	/// On both create paths the result is a clone of what f_create_new_address returns. On the
	/// in-place path the status is the existing address id with message "success", or -1 with the
	/// database error text. If no field differs, the freshly created result is returned untouched.
	/// officer is used only for audit entries.
	/// </summary>
	[PBFunction("f_new_address", PBModifier.Public, PBFunctionType.Function)]
	public static c__ws_result f_new_address(PBLong a_addr_id, PBLong a_street_id, PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord, PBString officer)
	{
		// #######################
		// ## local region Data ##
		// #######################

		#region local data

		PBLong llCompare = PBLong.DefaultValue;
		PBLong llSid = PBLong.DefaultValue;
		PBLong llSidOld = PBLong.DefaultValue;
		PBLong llCount = PBLong.DefaultValue;
		PBString lsShortd = PBString.DefaultValue;
		PBString lsProp = PBString.DefaultValue;
		PBString lsPropOld = PBString.DefaultValue;
		PBString lsRoadType = PBString.DefaultValue;
		PBString lsRoadTypeOld = PBString.DefaultValue;
		PBString lsHouseNo = PBString.DefaultValue;
		PBString lsSuffix = PBString.DefaultValue;
		PBString lsStreet = PBString.DefaultValue;
		PBString lsType = PBString.DefaultValue;
		PBString lsLoc = PBString.DefaultValue;
		PBString lsPostcode = PBString.DefaultValue;
		PBString lsHouseNoOld = PBString.DefaultValue;
		PBString lsSuffixOld = PBString.DefaultValue;
		PBString lsStreetOld = PBString.DefaultValue;
		PBString lsTypeOld = PBString.DefaultValue;
		PBString lsLocOld = PBString.DefaultValue;
		PBString lsPostcodeOld = PBString.DefaultValue;
		PBString lsXCoord = PBString.DefaultValue;
		PBString lsYCoord = PBString.DefaultValue;
		PBString lsOfficer = PBString.DefaultValue;
		PBString lsAddId = PBString.DefaultValue;
		PBString lsCode = PBString.DefaultValue;
		PBString lsTable = PBString.DefaultValue;
		PBString lsColumn = PBString.DefaultValue;
		PBString lsField = PBString.DefaultValue;
		PBString lsOldValue = PBString.DefaultValue;
		PBString lsNewValue = PBString.DefaultValue;
		PBBoolean lbChanged = PBBoolean.DefaultValue;
		PBBoolean lbHouseNum = PBBoolean.DefaultValue;
		IPBValue[] lvSelectInto = null;
		c__ws_result st_ws_result = default(c__ws_result);
		c__st_rs_code_ret lstr_code = default(c__st_rs_code_ret);
		c__st_rs_addr_help lstr_hlp = default(c__st_rs_addr_help);
		c__st_rs_prop_retn lstr_prop = default(c__st_rs_prop_retn);

		#endregion


		// ######################
		// ## Function Body    ##
		// ######################

		#region Function Body

		st_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		lstr_hlp = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
		lstr_prop = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));

		llSid = a_street_id;
		lsHouseNo = a_house_no;
		lsSuffix = a_suffix;
		lsStreet = a_street;
		lsType = a_type;
		lsLoc = a_locality;
		lsPostcode = a_pcode;
		lsProp = a_prop_no;
		lsRoadType = a_road_type;
		lsXCoord = a_x_coord;
		lsYCoord = a_y_coord;
		lbHouseNum = new PBBoolean(false);

		//* No address id given: create or find an address entry *
		if (llCompare == a_addr_id)
		{
			lstr_hlp.s_l_house_no = new PBInt(0);
			lstr_hlp.s_house_no = PBSystemFunctions.Integer(lsHouseNo);
			lstr_hlp.s_street = lsStreet;
			lstr_hlp.s_type = lsType;
			lstr_hlp.s_locality = lsLoc;
			// lstr_prop is freshly created and never filled in this function, so s_count here is
			// its initial value. Without a single match the caller's a_prop_no is kept; only a
			// null one becomes empty.
			llCount = lstr_prop.s_count;
			if (llCount == new PBLong(1))
			{
				lsProp = lstr_prop.s_ass_id;
			}
			else if (PBSystemFunctions.IsNull(lsProp))
			{
				lsProp = new PBString("");
			}
			// PBClone gives st_ws_result its own copy of the returned structure.
			st_ws_result = PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(llSid, lsHouseNo, lsSuffix, lsStreet, lsType, lsLoc, lsPostcode, lsProp, lsRoadType, lsXCoord, lsYCoord));
			// call f_create_new_address to get new/existing sr_new_address entry
		}
		else
		{
			//* The address has been selected previously. check for changed values *
			lvSelectInto = new IPBValue[] {lsHouseNoOld, lsSuffixOld, llSidOld, lsStreetOld, lsTypeOld, lsLocOld, lsPostcodeOld, lsPropOld, lsRoadTypeOld};
			// Loads the stored row by address_id. The nine columns land in lvSelectInto in the
			// order of the locals listed above and are cast back by index below, so the SELECT
			// list, the PBDataType array and the casts must stay aligned; street_id is the only
			// Long among them.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
				"select house_number,house_no_suffix,street_id,street_name,type_name,   locality_name,postcode,property_no,road_type_code     from sr_new_address    where address_id = ",
				" "}, new IPBValue[] {a_addr_id}), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {a_addr_id}, lvSelectInto, new PBDataType[] {
				PBDataType.String, PBDataType.String, PBDataType.Long,
				PBDataType.String, PBDataType.String, PBDataType.String,
				PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			lsHouseNoOld = (PBString)lvSelectInto[0];
			lsSuffixOld = (PBString)lvSelectInto[1];
			llSidOld = (PBLong)lvSelectInto[2];
			lsStreetOld = (PBString)lvSelectInto[3];
			lsTypeOld = (PBString)lvSelectInto[4];
			lsLocOld = (PBString)lvSelectInto[5];
			lsPostcodeOld = (PBString)lvSelectInto[6];
			lsPropOld = (PBString)lvSelectInto[7];
			lsRoadTypeOld = (PBString)lvSelectInto[8];

			// Street, type and locality are passed through these lookup helpers before the
			// comparison, so it uses the helpers' results rather than the raw input; house number
			// and suffix are compared as given.
			lsStreet = c__f_rs_get_str_name.f_rs_get_str_name(lsStreet);
			lsType = c__f_rs_get_str_type.f_rs_get_str_type(lsType);
			lsLoc = c__f_rs_get_str_locality.f_rs_get_str_locality(lsLoc);
			// These are plain comparisons, without the Upper used below, and street_id is not
			// among them. For example, stored house number "12" and input "14" take this branch: a
			// new entry is created, and this function leaves the old row as it was.
			if (lsHouseNo != lsHouseNoOld || lsSuffix != lsSuffixOld || lsStreet != lsStreetOld || lsType != lsTypeOld || lsLoc != lsLocOld)
			{
				// create a new sr_new_address entry
				st_ws_result = PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(llSid, lsHouseNo, lsSuffix, lsStreet, lsType, lsLoc, lsPostcode, lsProp, lsRoadType, lsXCoord, lsYCoord));
			}
			else
			{
				// The same officer, table, column, code and address-id key are reused for every
				// audit entry below; lbChanged starts false and is set by any of the three checks.
				lsOfficer = officer;
				lsAddId = PBSystemFunctions.String(a_addr_id);
				lsCode = new PBString("M");
				lsTable = new PBString("ADDRESS");
				lsColumn = new PBString("DETAIL");
				lbChanged = new PBBoolean(false);
				// An empty input keeps the stored value, so the UPDATE writes it back unchanged. A
				// non-empty one is compared ignoring case: input "ab1 2cd" against stored "AB1
				// 2CD" counts as no change and writes no audit entry, yet if another field
				// triggers the UPDATE, the new casing is stored.
				if (lsPostcode == new PBString(""))
				{
					lsPostcode = lsPostcodeOld;
				}
				else
				{
					if (PBSystemFunctions.Upper(lsPostcode) != PBSystemFunctions.Upper(lsPostcodeOld))
					{
						lbChanged = new PBBoolean(true);
						lsField = new PBString("POSTCODE");
						lsOldValue = lsPostcodeOld;
						lsNewValue = lsPostcode;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref lsOfficer, lsTable, lsColumn, lsField, lsCode, lsAddId, lsOldValue, lsNewValue);
					}
				}
				// Property number follows the same rule as postcode.
				if (lsProp == new PBString(""))
				{
					lsProp = lsPropOld;
				}
				else
				{
					if (PBSystemFunctions.Upper(lsProp) != PBSystemFunctions.Upper(lsPropOld))
					{
						lbChanged = new PBBoolean(true);
						lsField = new PBString("PROPERTY NO");
						lsOldValue = lsPropOld;
						lsNewValue = lsProp;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref lsOfficer, lsTable, lsColumn, lsField, lsCode, lsAddId, lsOldValue, lsNewValue);
					}
				}
				// Road type follows the same rule; only what is written to the audit differs.
				if (lsRoadType == new PBString(""))
				{
					lsRoadType = lsRoadTypeOld;
				}
				else
				{
					if (PBSystemFunctions.Upper(lsRoadType) != PBSystemFunctions.Upper(lsRoadTypeOld))
					{
						lbChanged = new PBBoolean(true);
						lsField = new PBString("ROAD TYPE");
						// The audit records descriptions, not codes: the old and then the new road
						// type code are each looked up in code table 14, and lstr_code is refilled
						// before each lookup.
						lstr_code.s_code_no = new PBInt(14);
						lstr_code.s_key1 = lsRoadTypeOld;
						lsShortd = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
						lsOldValue = lsShortd;
						lstr_code.s_code_no = new PBInt(14);
						lstr_code.s_key1 = lsRoadType;
						lsShortd = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
						lsNewValue = lsShortd;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref lsOfficer, lsTable, lsColumn, lsField, lsCode, lsAddId, lsOldValue, lsNewValue);
					}
				}
				// Reached with true only when at least one of the three fields differs; otherwise
				// no SQL is run and the result keeps its initial values.
				if (lbChanged == new PBBoolean(true))
				{
					// update to be done
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					// AutoCommit is switched off just before, so this UPDATE is finished by the
					// explicit Commit or Rollback chosen by SQLCode.
					PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
						"update sr_new_address    SET postcode = ",
						",   property_no = ",
						",   road_type_code = ",
						"    WHERE (address_id = ",
						")"}, new IPBValue[] {lsPostcode, lsProp, lsRoadType, a_addr_id}), new IPBValue[] {lsPostcode, lsProp, lsRoadType, a_addr_id}, c__traveller.GetCurrentApplication().sqlca);
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
					{
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						// No new entry was made, so the status carries the existing address id.
						st_ws_result.ws_status = a_addr_id;
						st_ws_result.ws_message = new PBString("success");
					}
					else
					{
						// -1 marks failure, the database error text becomes the message, and the
						// rollback undoes the UPDATE.
						st_ws_result.ws_status = new PBLong(-1);
						st_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
		}

		#endregion


		// #######################
		// ## return statement  ##
		// #######################

		#region return

		return st_ws_result;

		#endregion

	}

	#endregion

	#region Private procedures

	/// <summary>
    /// For internal usage only.[c__f_new_address]
    /// </summary>
    public c__f_new_address()
        : base()
    {
    }

    #endregion
}
