/*
 * Takes address details for an address id and returns the id that should be used for them. An id
 * of zero means no stored address, so the property number is looked up and a new address is
 * created. Otherwise the stored row in sr_new_address is read and compared with the input. A
 * change to house number, suffix, street, type or locality creates a new address. Changes only to
 * postcode, property number or road type are audited and written back to the same row.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_web_input: PBNonVisualObject {

	/// <summary>
	/// Returns the id from of_create_address whenever a new address is created. In every other
	/// case, including a failed update, it returns a_addr_id unchanged.
	/// </summary>
	[PBFunction("of_new_address", PBModifier.None, PBFunctionType.Other)]
	virtual public PBLong of_new_address( PBLong a_addr_id,  PBLong a_street_id,  PBString a_house_no,  PBString a_suffix,  PBString a_street,  PBString a_type,  PBString a_locality,  PBString a_pcode,  PBString a_prop_no,  PBString a_road_type,  PBString a_x_coord,  PBString a_y_coord,  PBLong a_address_ctr,  PBString user_id )
	{
	PBLong f_rs_get_property_no;
	PBLong l_original_address_id = PBLong.DefaultValue;
	PBLong l_street_id = PBLong.DefaultValue;
	PBLong l_new_street_id = PBLong.DefaultValue;
	PBLong l_count = PBLong.DefaultValue;
	PBString l_house_no = PBString.DefaultValue;
	PBString l_suffix = PBString.DefaultValue;
	PBString l_street = PBString.DefaultValue;
	PBString l_type = PBString.DefaultValue;
	PBString l_locality = PBString.DefaultValue;
	PBString l_pcode = PBString.DefaultValue;
	PBString l_prop_ext = PBString.DefaultValue;
	PBString l_prop_no = PBString.DefaultValue;
	PBString l_road_type = PBString.DefaultValue;
	PBString l_new_house_no = PBString.DefaultValue;
	PBString l_new_suffix = PBString.DefaultValue;
	PBString l_new_street = PBString.DefaultValue;
	PBString l_new_type = PBString.DefaultValue;
	PBString l_new_locality = PBString.DefaultValue;
	PBString l_new_pcode = PBString.DefaultValue;
	PBString l_new_rdtype = PBString.DefaultValue;
	PBString l_x_comb = PBString.DefaultValue;
	PBString l_y_comb = PBString.DefaultValue;
	PBBoolean l_ok = PBBoolean.DefaultValue;
	PBBoolean l_exact_match = PBBoolean.DefaultValue;

	// lstr_code is filled and reused twice in the road-type branch: once for the stored code and
	// once for the incoming code.
	c__st_rs_code_ret lstr_code = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
	c__st_rs_addr_help lstr_help;
	lstr_help = (c__st_rs_addr_help)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
	c__st_rs_prop_retn lstr_property;
	lstr_property = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
	l_original_address_id = a_addr_id;
	l_street_id = a_street_id;
	l_house_no = a_house_no;
	l_suffix = a_suffix;
	l_street = a_street;
	l_type = a_type;
	l_locality = a_locality;
	l_pcode = a_pcode;
	l_prop_no = a_prop_no;
	l_road_type = a_road_type;
	l_x_comb = a_x_coord;
	l_y_comb = a_y_coord;
	l_count = a_address_ctr;
	l_exact_match = new PBBoolean(false);
	// A zero id is the only case that skips reading sr_new_address.
	if ((bool)(l_original_address_id == new PBInt(0))) {
	/* store address */
		lstr_help.s_l_house_no = new PBInt(0);
		// The house number is passed to the lookup as an integer, and s_l_house_no is set to 0.
		// The suffix, postcode and road type play no part in the lookup.
		lstr_help.s_house_no = PBSystemFunctions.Integer(l_house_no);
		lstr_help.s_street = l_street;
		lstr_help.s_type = l_type;
		lstr_help.s_locality = l_locality;
		// of_get_property_no matches the address against the property system described by the
		// field istr_prop_sys. A PBClone of its result is kept.
		lstr_property = PBSystemFunctions.PBClone(of_get_property_no(lstr_help, istr_prop_sys));
		f_rs_get_property_no = lstr_property.s_count;
		// A property number is taken only when exactly one property matches. For example, an
		// s_count of 2 or 0 leaves l_prop_no as "".
		if ((bool)(f_rs_get_property_no == new PBInt(1))) {
			l_prop_no = lstr_property.s_ass_id;
		}
		else {
			l_prop_no = new PBString("");
		}

		// l_original_address_id is still 0 here, and the id returned by of_create_address becomes
		// the method's result.
		l_original_address_id = this.of_create_address(l_original_address_id, l_street_id, l_house_no, l_suffix, l_street, l_type, l_locality, l_pcode, l_prop_no, l_road_type, l_x_comb, l_y_comb, l_count);
	}
	else {
	/* compare address with board to see if any address details have been changed */
		IPBValue[] _refparm0_ = {l_new_house_no,l_new_suffix,l_new_street_id,l_new_street,l_new_type,l_new_locality,l_new_pcode,l_prop_ext,l_new_rdtype};
		// The nine stored columns are read by id into _refparm0_ in SELECT order and copied out
		// afterwards. street_id is read as Decimal into a PBLong.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select house_number," +
			"house_no_suffix," +
			"street_id," +
			"street_name," +
			"type_name, " +
			"  locality_name," +
			"postcode," +
			"property_no," +
			"road_type_code " +
			"    from sr_new_address " +
			"   where address_id = ", " "}, new IPBValue[]{l_original_address_id}), new DBOutputVarInfo[]{ new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{l_original_address_id}, _refparm0_, new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.Decimal,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,}, c__traveller.GetCurrentApplication().sqlca);
		l_new_house_no = (PBString)_refparm0_[0];
		l_new_suffix = (PBString)_refparm0_[1];
		l_new_street_id = (PBLong)_refparm0_[2];
		l_new_street = (PBString)_refparm0_[3];
		l_new_type = (PBString)_refparm0_[4];
		l_new_locality = (PBString)_refparm0_[5];
		l_new_pcode = (PBString)_refparm0_[6];
		l_prop_ext = (PBString)_refparm0_[7];
		l_new_rdtype = (PBString)_refparm0_[8];
		// Only street, type and locality are normalised before the comparison. House number and
		// suffix are compared exactly as passed in, and every comparison is case-sensitive.
		l_street = c__f_rs_get_str_name.f_rs_get_str_name(l_street);
		l_type = c__f_rs_get_str_type.f_rs_get_str_type(l_type);
		l_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(l_locality);
		// The non-short-circuit | evaluates all five comparisons. If any one of them differs, the
		// original id is passed to of_create_address and the returned id replaces it.
		if ((bool)(l_house_no != l_new_house_no | l_suffix != l_new_suffix | l_street != l_new_street | l_type != l_new_type | l_locality != l_new_locality)) {
			l_original_address_id = this.of_create_address(l_original_address_id, l_street_id, l_house_no, l_suffix, l_street, l_type, l_locality, l_pcode, l_prop_no, l_road_type, l_x_comb, l_y_comb, l_count);
		}
		else {
			PBString l_user = PBString.DefaultValue;
			l_user = user_id;
			PBString l_primary = PBString.DefaultValue;
			l_primary = PBSystemFunctions.String(l_original_address_id);
			PBString l_type1 = PBString.DefaultValue;
			l_type1 = new PBString("M");
			PBString l_prog = PBString.DefaultValue;
			l_prog = new PBString("ADDRESS");
			PBString l_window = PBString.DefaultValue;
			l_window = new PBString("DETAIL");
			l_ok = new PBBoolean(false);
			// An empty input keeps the stored value. A value that differs only in case is not
			// audited. For example, input "ab1" against a stored "AB1" leaves l_ok false, while
			// "XY9" writes an audit with old "AB1" and new "XY9".
			if ((bool)(l_pcode == new PBString(""))) {
				l_pcode = l_new_pcode;
			}
			else if ((bool)(PBSystemFunctions.Upper(l_pcode) != PBSystemFunctions.Upper(l_new_pcode))) {
				l_ok = new PBBoolean(true);
				PBString l_field = PBString.DefaultValue;
				l_field = new PBString("POSTCODE");
				PBString l_old = PBString.DefaultValue;
				l_old = l_new_pcode;
				PBString l_new = PBString.DefaultValue;
				l_new = l_pcode;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_user, l_prog, l_window, l_field, l_type1, l_primary, l_old, l_new);
			}

			// The property number follows the same rule as the postcode, with l_prop_ext as the
			// stored value.
			if ((bool)(l_prop_no == new PBString(""))) {
				l_prop_no = l_prop_ext;
			}
			else if ((bool)(PBSystemFunctions.Upper(l_prop_no) != PBSystemFunctions.Upper(l_prop_ext))) {
				l_ok = new PBBoolean(true);
				PBString l_field = PBString.DefaultValue;
				l_field = new PBString("PROPERTY NO");
				PBString l_old = PBString.DefaultValue;
				l_old = l_prop_ext;
				PBString l_new = PBString.DefaultValue;
				l_new = l_prop_no;
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_user, l_prog, l_window, l_field, l_type1, l_primary, l_old, l_new);
			}

			if ((bool)(l_road_type == new PBString(""))) {
				l_road_type = l_new_rdtype;
			}
			else if ((bool)(PBSystemFunctions.Upper(l_road_type) != PBSystemFunctions.Upper(l_new_rdtype))) {
				l_ok = new PBBoolean(true);
				PBString l_field = PBString.DefaultValue;
				l_field = new PBString("ROAD TYPE");
				PBString l_old = PBString.DefaultValue;
				// Both road-type codes are turned into descriptions from code table 14, so the
				// audit records descriptions rather than raw codes.
				lstr_code.s_code_no = new PBInt(14);
				lstr_code.s_key1 = l_new_rdtype;
				l_old = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
				PBString l_new = PBString.DefaultValue;
				lstr_code.s_code_no = new PBInt(14);
				lstr_code.s_key1 = l_road_type;
				l_new = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_user, l_prog, l_window, l_field, l_type1, l_primary, l_old, l_new);
			}

			// The row is written only when at least one audited change exists. A case-only
			// difference is saved only if another field triggers the update.
			if ((bool)(l_ok == new PBBoolean(true))) {
			/* this may apply to accepted addresses from other systems where the address details link back no Merit board.  Therefore, only update the address */
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
				PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_new_address    SET postcode = ", ",   property_no = ", ",   road_type_code = ", "    WHERE (address_id = ", ")"}, new IPBValue[]{l_pcode,l_prop_no,l_road_type,l_original_address_id}), new IPBValue[]{l_pcode,l_prop_no,l_road_type,l_original_address_id}, c__traveller.GetCurrentApplication().sqlca);
				// Any nonzero SQLCode rolls back. The id returned is the same whether or not the
				// update succeeded.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else {
					l_exact_match = new PBBoolean(true);
				}

			}

		}

	}

	// The returned id is either the caller's id or one produced by of_create_address.
	return l_original_address_id;
	}

}
