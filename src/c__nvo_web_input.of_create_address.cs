/*
 * Finds or creates a row in sr_new_address for an address given as free text, and returns its
 * address id. The street name, type and locality are first replaced by codes from lookup tables.
 * Those codes give a street_id, found through a cursor on sr_street_detail when istr_prop_sys is
 * "Z" or "S" and there is no house number, and through f_rs_get_street_id otherwise.
 * f_rs_chk_addr_all then chooses the path. An existing id may get its property_no and address_ctr
 * filled in. A new id gets street attributes from sr_street_detail, an insert, and a call to
 * f_rs_create_udfs.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_web_input : PBNonVisualObject
{
	/// <summary>
	/// Returns the matched or newly inserted address id, or 0 if the insert fails; the reuse path
	/// cannot return 0 because it runs only when the matched id is above 0.
	/// </summary>
	[PBFunction("of_create_address")]
	public virtual PBLong of_create_address(PBLong a_addr_id, PBLong a_street_id, PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord, PBLong a_address_ctr)
	{
		PBLong v_new_addr_id = PBLong.DefaultValue;
		PBLong v_street_id = PBLong.DefaultValue;
		PBLong v_check_exists = PBLong.DefaultValue;
		PBLong v_check_addr = PBLong.DefaultValue;
		PBLong v_sqlcode = PBLong.DefaultValue;
		PBLong v_address_ctr = PBLong.DefaultValue;
		PBLong v_another_address_ctr = PBLong.DefaultValue;
		PBInt v_house_num = PBInt.DefaultValue;
		PBString v_str_name = PBString.DefaultValue;
		PBString v_str_type = PBString.DefaultValue;
		PBString v_str_locality = PBString.DefaultValue;
		PBString v_house_no = PBString.DefaultValue;
		PBString v_street_name = PBString.DefaultValue;
		PBString v_street_type = PBString.DefaultValue;
		PBString v_street_locality = PBString.DefaultValue;
		PBString v_house_no_suffix = PBString.DefaultValue;
		PBString v_postcode = PBString.DefaultValue;
		PBString v_property_no = PBString.DefaultValue;
		PBString v_road_type_code = PBString.DefaultValue;
		PBString v_municip_code = PBString.DefaultValue;
		PBString v_melway_ref = PBString.DefaultValue;
		PBString v_melway_map = PBString.DefaultValue;
		PBString v_road_resp_code = PBString.DefaultValue;
		PBString v_gis_x_coord = PBString.DefaultValue;
		PBString v_gis_y_coord = PBString.DefaultValue;
		PBString v_var = PBString.DefaultValue;
		PBString v_another_property_no = PBString.DefaultValue;
		PBBoolean v_commit = PBBoolean.DefaultValue;
		DBCursor c1 = null;
		IPBValue[] v_into;

		v_house_no = a_house_no;
		v_house_no_suffix = a_suffix;
		v_street_name = a_street;
		v_street_type = a_type;
		v_street_locality = a_locality;
		v_postcode = a_pcode;
		v_property_no = a_prop_no;
		v_road_type_code = a_road_type;
		v_gis_x_coord = a_x_coord;
		v_gis_y_coord = a_y_coord;
		v_commit = new PBBoolean(false);
		v_address_ctr = a_address_ctr;
		// A null or empty house number becomes "0", so the "0" test below means no house number
		// was supplied.
		if ((bool)(PBSystemFunctions.IsNull(v_house_no) | v_house_no == new PBString("")))
		{
			v_house_no = new PBString("0");
		}
		// A null counter becomes 0, so the == 0 and > 0 tests further down give definite results.
		if ((bool)(PBSystemFunctions.IsNull(v_address_ctr)))
		{
			v_address_ctr = new PBInt(0);
		}
		// These display forms are kept apart because v_street_name, v_street_type and
		// v_street_locality are overwritten with codes below; the display forms feed the duplicate
		// check and the insert.
		v_str_name = c__f_rs_get_str_name.f_rs_get_str_name(v_street_name);
		v_str_type = c__f_rs_get_str_type.f_rs_get_str_type(v_street_type);
		v_str_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(v_street_locality);
		v_into = new IPBValue[] { v_var };
		// The code replaces the name only when SQLCode is 0; on no row or an error, v_street_name
		// keeps the caller's text, and later queries use that text as if it were a code.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select street_code     from sr_unique_street    WHERE street_name = ", " " }, new IPBValue[] { v_street_name }), new DBOutputVarInfo[] { (new DBOutputVarInfo(false)) }), new IPBValue[] { v_street_name }, v_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		v_var = (PBString)v_into[0];
		v_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(v_sqlcode == new PBInt(0)))
		{
			v_street_name = PBSystemFunctions.Trim(v_var);
		}
		v_into = new IPBValue[] { v_var };
		// Same pattern for the street type: the trimmed type_code replaces the name only on
		// success.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select type_code     from sr_street_type    WHERE type_name = ", " " }, new IPBValue[] { v_street_type }), new DBOutputVarInfo[] { (new DBOutputVarInfo(false)) }), new IPBValue[] { v_street_type }, v_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		v_var = (PBString)v_into[0];
		v_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(v_sqlcode == new PBInt(0)))
		{
			v_street_type = PBSystemFunctions.Trim(v_var);
		}
		v_into = new IPBValue[] { v_var };
		// Same pattern for the locality: the trimmed locality_code replaces the name only on
		// success.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select locality_code     from sr_locality    WHERE locality_name = ", " " }, new IPBValue[] { v_street_locality }), new DBOutputVarInfo[] { (new DBOutputVarInfo(false)) }), new IPBValue[] { v_street_locality }, v_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		v_var = (PBString)v_into[0];
		v_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(v_sqlcode == new PBInt(0)))
		{
			v_street_locality = PBSystemFunctions.Trim(v_var);
		}
		// The cursor lookup is used only for property systems "Z" and "S" when the house number is
		// "0"; every other case goes through f_rs_get_street_id.
		if ((bool)((istr_prop_sys == new PBString("Z") | istr_prop_sys == new PBString("S")) & v_house_no == new PBString("0")))
		{
			// The cursor runs only if all three codes are non-empty; if any one is empty,
			// street_id is 0.
			if ((bool)!(v_street_name == new PBString("") | v_street_type == new PBString("") | v_street_locality == new PBString("")))
			{
				c1 = new DBCursor(@"__DBVARPrefix_c1", new string[] { "   select street_id    from sr_street_detail w    where w.street_code = ", "    and ((w.type_code = ", ")OR (", " = ''))   and ((w.locality_code = ", ")OR (", " = ''))" }, new IPBValue[] { v_street_name, v_street_type, v_street_type, v_street_locality, v_street_locality }, c__traveller.GetCurrentApplication().sqlca);
				if ((c1 == null))
				{
					c1 = new DBCursor(@"__DBVARPrefix_c1", new string[] { "   select street_id    from sr_street_detail w    where w.street_code = ", "    and ((w.type_code = ", ")OR (", " = ''))   and ((w.locality_code = ", ")OR (", " = ''))" }, new IPBValue[] { v_street_name, v_street_type, v_street_type, v_street_locality, v_street_locality }, c__traveller.GetCurrentApplication().sqlca);
				}
				PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
				v_into = new IPBValue[] { v_street_id };
				// Only the first fetched row is read, and the query has no ORDER BY, so with
				// several matching streets the chosen street_id is whichever row comes first.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { (new DBOutputVarInfo(false)) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, v_into);
				v_street_id = (PBLong)v_into[0];
				// On no row or an error the street_id becomes 0, so no street details are copied
				// later.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (new PBInt(0))))
				{
					v_street_id = new PBInt(0);
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
			}
			else
			{
				v_street_id = new PBInt(0);
			}
		}
		else
		{
			// The fourth argument is always an empty string in this call.
			v_street_id = c__f_rs_get_street_id.f_rs_get_street_id(v_street_name, v_street_type, v_street_locality, new PBString(""), v_house_no);
			v_house_num = PBSystemFunctions.Integer(v_house_no);
			if ((bool)(v_house_no == new PBString("")))
			{
				v_house_no = new PBString("0");
			}
		}
		// v_check_exists holds the street_id that goes into the street_id column on insert; a
		// value of 0 or below is stored as 0.
		if ((bool)(v_street_id > new PBInt(0)))
		{
			v_check_exists = v_street_id;
		}
		else
		{
			v_check_exists = new PBInt(0);
		}
		// For system "S" with an x coordinate, the duplicate check is skipped, so a new row is
		// always inserted.
		if ((bool)(istr_prop_sys == new PBString("S") & v_gis_x_coord != new PBString("")))
		{
			v_check_addr = new PBInt(0);
		}
		else
		{
			// The duplicate check is given the display forms from the f_rs_get_str_* helpers, not
			// the looked-up codes.
			v_check_addr = c__f_rs_chk_addr_all.f_rs_chk_addr_all(v_house_no, v_house_no_suffix, v_str_name, v_str_type, v_str_locality);
		}
		if ((bool)(v_check_addr > new PBInt(0)))
		{
			v_new_addr_id = v_check_addr;
			// The existing row is filled in only when the caller passed a non-empty property
			// number.
			if ((bool)!(PBSystemFunctions.IsNull(v_property_no) | v_property_no == new PBString("")))
			{
				v_into = new IPBValue[] { v_another_property_no, v_another_address_ctr };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select property_no,address_ctr     from sr_new_address    where address_id = ", " " }, new IPBValue[] { v_new_addr_id }), new DBOutputVarInfo[] { (new DBOutputVarInfo(false)), (new DBOutputVarInfo(false)) }), new IPBValue[] { v_new_addr_id }, v_into, new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				v_another_property_no = (PBString)v_into[0];
				v_another_address_ctr = (PBLong)v_into[1];
				if ((bool)PBSystemFunctions.IsNull(v_another_address_ctr))
				{
					v_another_address_ctr = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(v_another_property_no))
				{
					v_another_property_no = new PBString("");
				}
				// The caller's counter wins unless it is 0; for example, a caller counter of 0 and
				// a stored counter of 5 makes v_address_ctr 5.
				if ((bool)(v_address_ctr == new PBInt(0) & v_another_address_ctr > new PBInt(0)))
				{
					v_address_ctr = v_another_address_ctr;
				}
				// & binds tighter than |, so the update runs when the stored property_no is empty,
				// or when the stored counter is 0 and the resolved counter is positive. For
				// example, stored "P1" with counter 0 and caller counter 3 gives an update to the
				// caller's property_no and counter 3.
				if ((bool)(v_another_property_no == new PBString("") | v_another_address_ctr == new PBInt(0) & v_address_ctr > new PBInt(0)))
				{
					// With AutoCommit off, the update is committed when SQLCode is 0 and rolled
					// back otherwise.
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_new_address    set property_no = ", ",   address_ctr = ", "    where address_id = ", " " }, new IPBValue[] { v_property_no, v_address_ctr, v_new_addr_id }), new IPBValue[] { v_property_no, v_address_ctr, v_new_addr_id }, c__traveller.GetCurrentApplication().sqlca);
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (new PBInt(0))))
					{
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
		}
		else
		{
			v_new_addr_id = c__f_rs_set_addr_no.f_rs_set_addr_no();
			// Street attributes are copied only when a street was found. Otherwise the
			// municipality, map and road-responsibility values keep their defaults, and
			// road_type_code keeps the caller's value.
			if ((bool)(v_check_exists > new PBInt(0)))
			{
				v_into = new IPBValue[] { v_municip_code, v_melway_ref, v_melway_map, v_road_type_code, v_road_resp_code };
				// road_type_code from the street row replaces the caller's a_road_type here.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select municip_code,melway_ref,melway_map,road_type_code,road_resp_code     from sr_street_detail    where street_id = ", " " }, new IPBValue[] { v_street_id }), new DBOutputVarInfo[] { (new DBOutputVarInfo(false)), (new DBOutputVarInfo(false)), (new DBOutputVarInfo(false)), (new DBOutputVarInfo(false)), (new DBOutputVarInfo(false)) }), new IPBValue[] { v_street_id }, v_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				v_municip_code = (PBString)v_into[0];
				v_melway_ref = (PBString)v_into[1];
				v_melway_map = (PBString)v_into[2];
				v_road_type_code = (PBString)v_into[3];
				v_road_resp_code = (PBString)v_into[4];
			}
			// Word-capitalised forms of the names are what get stored in the new row.
			v_str_name = PBSystemFunctions.WordCap(v_str_name);
			v_str_type = PBSystemFunctions.WordCap(v_str_type);
			v_str_locality = PBSystemFunctions.WordCap(v_str_locality);
			// A suffix of "0", or "UNDEFINED" in any letter case, is replaced by the house number;
			// for example, house "12" with suffix "undefined" stores suffix "12".
			if ((bool)(v_house_no_suffix == new PBString("0") | PBSystemFunctions.Upper(v_house_no_suffix) == new PBString("UNDEFINED")))
			{
				v_house_no_suffix = v_house_no;
			}
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// street_id is filled from v_check_exists (0 when no street was found), conf_ind is
			// the literal 'N', and municip_code is bound twice, the second time as group_code.
			// That gives 18 bound values for 19 columns.
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,gis_x_coord,gis_y_coord,address_ctr)   VALUES (", ",", ",", ",", ",", ",", ",   ", ",", ",", ",'N',", ",", ",", ",   ", ",", ",", ",", ",", ",", ")" }, new IPBValue[] { v_new_addr_id, v_house_no, v_house_no_suffix, v_check_exists, v_str_name, v_str_type, v_str_locality, v_postcode, v_property_no, v_municip_code, v_melway_map, v_melway_ref, v_road_type_code, v_road_resp_code, v_municip_code, v_gis_x_coord, v_gis_y_coord, v_address_ctr }), new IPBValue[] { v_new_addr_id, v_house_no, v_house_no_suffix, v_check_exists, v_str_name, v_str_type, v_str_locality, v_postcode, v_property_no, v_municip_code, v_melway_map, v_melway_ref, v_road_type_code, v_road_resp_code, v_municip_code, v_gis_x_coord, v_gis_y_coord, v_address_ctr }, c__traveller.GetCurrentApplication().sqlca);
			// A failed insert returns 0 at once and skips f_rs_create_udfs.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (new PBInt(0))))
			{
				return new PBInt(0);
			}
			else
			{
				// The user-defined fields are created only after a successful insert, keyed by the
				// new id and "A".
				c__f_rs_create_udfs.f_rs_create_udfs(v_new_addr_id, new PBString("A"));
			}
		}
		// This is either the matched existing id or the id from f_rs_set_addr_no.
		return v_new_addr_id;
	}
}
