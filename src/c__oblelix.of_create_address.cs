/*
 * Finds or creates an address row in sr_new_address from the street, type, locality and house
 * details passed in. It returns that row's address_id, or 0 when the insert fails. Street, type
 * and locality names are first swapped for codes from lookup tables. A street_id then comes from
 * either a cursor over sr_street_detail or f_rs_get_street_id. A positive result from
 * f_rs_chk_addr_all is used as the existing id, and that row's property_no and address_ctr may be
 * updated. Otherwise a new id is inserted with street attributes, and the code depends on the
 * shared sqlca connection plus the instance fields istr_prop_sys and ib_db_save.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__oblelix : PBNonVisualObject
{
        [PBFunctionAttribute("of_create_address", PBModifier.Private, PBFunctionType.Function)]
private PBLong of_create_address (PBLong a_addr_id, PBLong a_street_id, PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord, PBLong a_address_ctr)

{

// This function is used to create a new address record for a apartment or group

// address.  It takes details from the sr_unique_street, sr_street_detail, sr_street_type

// and sr_locality tables.



// If the address already exists, which the function 'rs_chk_addr_all' will determine,

// then return the existing address_id.



// Otherwise the function 'rs_set_addr_no' will be called to set the next address_id

// to be allocated to the record.



// The function 'rs_create_udfs' will then be called to create the user defined fields

// for the new address.





PBLong li_allowed=PBLong.DefaultValue, li_address=PBLong.DefaultValue, li_street_id=PBLong.DefaultValue;

PBLong li_addr_count=PBLong.DefaultValue, li_sqlcode=PBLong.DefaultValue, li_addr_code=PBLong.DefaultValue;

PBLong li_old_addr_ctr=PBLong.DefaultValue;



PBInt li_num_test=PBInt.DefaultValue;



PBString ls_str_name=PBString.DefaultValue, ls_type_name=PBString.DefaultValue, ls_locality_name=PBString.DefaultValue;

PBString temp_name=PBString.DefaultValue, ls_prop_no=PBString.DefaultValue, ls_road_type=PBString.DefaultValue;

PBString ls_housenumbers=PBString.DefaultValue, ls_housesfx=PBString.DefaultValue, ls_strname=PBString.DefaultValue;

PBString ls_strtype=PBString.DefaultValue, ls_locality=PBString.DefaultValue, ls_postcode=PBString.DefaultValue;

PBString ls_municip=PBString.DefaultValue, ls_melway_ref=PBString.DefaultValue, ls_melway_map=PBString.DefaultValue;

PBString ls_road_resp=PBString.DefaultValue, ls_x_coord=PBString.DefaultValue, ls_y_coord=PBString.DefaultValue;

PBString ref_street_code=PBString.DefaultValue;



PBBoolean ref_system_flag=PBBoolean.DefaultValue;





DBCursor c1 = null;

IPBValue[] lv_into, lv_args;
DBOutputVarInfo[] lv_out;
DBStatement lst_sql;



ls_housenumbers = a_house_no;

ls_housesfx = a_suffix;

ls_strname = a_street;

ls_strtype = a_type;

ls_locality = a_locality;

ls_postcode = a_pcode;

ls_prop_no = a_prop_no;

ls_road_type = a_road_type;

ls_x_coord = a_x_coord;

ls_y_coord = a_y_coord;



// Check parameters

ref_system_flag = new PBBoolean(false);



// li_addr_code holds the caller's address counter. It is either written to a new row or used to
// fill a missing counter on an existing row.
li_addr_code = a_address_ctr;





// A null or empty house number becomes "0". For prop systems Z and S, that "0" selects the
// street-only cursor path below.
if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_housenumbers) | ls_housenumbers == new PBString("")))
{
	ls_housenumbers = new PBString("0");
}



// A null counter becomes 0 so the later tests against 0 compare a real value.
if ((bool)PBSystemFunctions.IsNull((PBAny)li_addr_code))
{
	li_addr_code = (PBLong)new PBInt(0);
}





// Because of dependency with the names being transferred from TechOne strip field down

// to the conformed version to avoid wildcard issues.



ls_str_name = c__f_rs_get_str_name.f_rs_get_str_name(ls_strname);

ls_type_name = c__f_rs_get_str_type.f_rs_get_str_type(ls_strtype);

ls_locality_name = c__f_rs_get_str_locality.f_rs_get_str_locality(ls_locality);



lv_into = new IPBValue[] { temp_name };
lv_args = new IPBValue[] { ls_strname };
lv_out = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
// The input name is replaced by the trimmed code only when SQLCode is 0. If the row is not found
// or the query errs, the raw name stays and later queries compare against it. Example: a returned
// code "H12 " becomes "H12".
lst_sql = new DBStatement(new DBStatement(new string[] { "select street_code     from sr_unique_street    WHERE street_name = ", " " }, lv_args), lv_out);
PBSQL.Select(PBSession.CurrentSession.rtthis, lst_sql, lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
temp_name = (PBString)lv_into[0];

li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
{
	ls_strname = PBSystemFunctions.Trim(temp_name);
}



lv_into = new IPBValue[] { temp_name };
lv_args = new IPBValue[] { ls_strtype };
lv_out = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
lst_sql = new DBStatement(new DBStatement(new string[] { "select type_code     from sr_street_type    WHERE type_name = ", " " }, lv_args), lv_out);
PBSQL.Select(PBSession.CurrentSession.rtthis, lst_sql, lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
temp_name = (PBString)lv_into[0];

li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
{
	ls_strtype = PBSystemFunctions.Trim(temp_name);
}



lv_into = new IPBValue[] { temp_name };
lv_args = new IPBValue[] { ls_locality };
lv_out = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
lst_sql = new DBStatement(new DBStatement(new string[] { "select locality_code     from sr_locality    WHERE locality_name = ", " " }, lv_args), lv_out);
PBSQL.Select(PBSession.CurrentSession.rtthis, lst_sql, lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
temp_name = (PBString)lv_into[0];

li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;

if ((bool)(li_sqlcode == (PBLong)new PBInt(0)))
{
	ls_locality = PBSystemFunctions.Trim(temp_name);
}



// For prop systems Z or S with house number "0", the street is resolved by a direct cursor. This
// needs all three codes to be non-empty; otherwise street_id is 0.
if ((bool)((istr_prop_sys == new PBString("Z") | istr_prop_sys == new PBString("S")) & ls_housenumbers == new PBString("0")))
{
	if ((bool)!(ls_strname == new PBString("") | ls_strtype == new PBString("") | ls_locality == new PBString("")))
	{
		// Type and locality are each bound twice. The cursor matches a row when its code equals
		// the value or when the value is ''.
		lv_args = new IPBValue[] { ls_strname, ls_strtype, ls_strtype, ls_locality, ls_locality };
		c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "   select street_id    from sr_street_detail w    where w.street_code = ", "    and ((w.type_code = ", ")OR (", " = ''))   and ((w.locality_code = ", ")OR (", " = ''))" }, lv_args, c__traveller.GetCurrentApplication().sqlca);

		PBSQL.Open(PBSession.CurrentSession.rtthis, c1);

		lv_into = new IPBValue[] { li_street_id };
		lv_out = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
		// Only the first matching row is fetched. Any non-zero SQLCode, whether no row or an
		// error, leaves street_id at 0.
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(lv_out, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_into);
		li_street_id = (PBLong)lv_into[0];

		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
		{
			li_street_id = (PBLong)new PBInt(0);
		}

		PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
	}
	else
	{
		li_street_id = (PBLong)new PBInt(0);
	}
}
else
{
	// All other cases use f_rs_get_street_id, passing an empty string as the fourth argument and
	// the house number as the last.
	li_street_id = c__f_rs_get_street_id.f_rs_get_street_id(ls_strname, ls_strtype, ls_locality, new PBString(""), ls_housenumbers);

	li_num_test = PBSystemFunctions.Integer((PBAny)ls_housenumbers);

	if ((bool)(ls_housenumbers == new PBString("")))
	{
		ls_housenumbers = new PBString("0");
	}
}



// li_address is written as the street_id column and decides whether street attributes are read.
// Negative or zero ids both collapse to 0.
if ((bool)(li_street_id > (PBLong)new PBInt(0)))
{
	li_address = li_street_id;
}
else
{
	li_address = (PBLong)new PBInt(0);
}



// With system S and a non-empty x coordinate, the duplicate check is skipped. The count is forced
// to 0, so a new row is always inserted.
if ((bool)(istr_prop_sys == new PBString("S") & ls_x_coord != new PBString("")))
{
	li_addr_count = (PBLong)new PBInt(0);
}
else
{
	// The check is given the conformed names, not the codes found above.
	li_addr_count = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_housenumbers, ls_housesfx, ls_str_name, ls_type_name, ls_locality_name);
}



// A positive result is treated as the existing address_id and becomes the return value. No new row
// is created on this path.
if ((bool)(li_addr_count > (PBLong)new PBInt(0)))
{
	li_allowed = li_addr_count;

	// The existing row is only touched when a property number was supplied.
	if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_prop_no) | ls_prop_no == new PBString("")))
	{
		lv_into = new IPBValue[] { ref_street_code, li_old_addr_ctr };
		lv_args = new IPBValue[] { li_allowed };
		lv_out = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
		lst_sql = new DBStatement(new DBStatement(new string[] { "select property_no,address_ctr     from sr_new_address    where address_id = ", " " }, lv_args), lv_out);
		PBSQL.Select(PBSession.CurrentSession.rtthis, lst_sql, lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
		ref_street_code = (PBString)lv_into[0];
		li_old_addr_ctr = (PBLong)lv_into[1];

		// Nulls from the select, or from a missing row, are normalised so the comparisons below
		// behave.
		if ((bool)PBSystemFunctions.IsNull((PBAny)li_old_addr_ctr))
		{
			li_old_addr_ctr = (PBLong)new PBInt(0);
		}

		if ((bool)PBSystemFunctions.IsNull((PBAny)ref_street_code))
		{
			ref_street_code = new PBString("");
		}

		

		// If the caller gave no counter, the one already stored is kept.
		if ((bool)(li_addr_code == (PBLong)new PBInt(0) & li_old_addr_ctr > (PBLong)new PBInt(0)))
		{
			li_addr_code = li_old_addr_ctr;
		}

		// The row is updated when it has no property number, or when it had no counter but one is
		// now known. Example: stored "P1" with counter 0 and caller counter 5 updates to
		// ls_prop_no and 5. Stored "P1" with counter 3 sets li_addr_code to 3 and skips the
		// update.
		if ((bool)(ref_street_code == new PBString("") | (li_old_addr_ctr == (PBLong)new PBInt(0) & li_addr_code > (PBLong)new PBInt(0))))
		{
			// AutoCommit is turned off so the update is committed or rolled back explicitly on its
			// SQLCode. The setting stays off after this function.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);



			lv_args = new IPBValue[] { ls_prop_no, li_addr_code, li_allowed };
			lst_sql = new DBStatement(new string[] { "update sr_new_address    set property_no = ", ",   address_ctr = ", "    where address_id = ", " " }, lv_args);
			PBSQL.Update(PBSession.CurrentSession.rtthis, lst_sql, lv_args, c__traveller.GetCurrentApplication().sqlca);

			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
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
	// The id from f_rs_set_addr_no becomes both the new address_id and the return value.
	li_allowed = c__f_rs_set_addr_no.f_rs_set_addr_no();

	if ((bool)(li_address > (PBLong)new PBInt(0)))
	{
		// Street attributes are read only when a street was resolved. The select overwrites
		// ls_road_type, so the caller's a_road_type survives only when li_address is 0.
		lv_into = new IPBValue[] { ls_municip, ls_melway_ref, ls_melway_map, ls_road_type, ls_road_resp };
		lv_args = new IPBValue[] { li_street_id };
		lv_out = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
		lst_sql = new DBStatement(new DBStatement(new string[] { "select municip_code,melway_ref,melway_map,road_type_code,road_resp_code     from sr_street_detail    where street_id = ", " " }, lv_args), lv_out);
		PBSQL.Select(PBSession.CurrentSession.rtthis, lst_sql, lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_municip = (PBString)lv_into[0];
		ls_melway_ref = (PBString)lv_into[1];
		ls_melway_map = (PBString)lv_into[2];
		ls_road_type = (PBString)lv_into[3];
		ls_road_resp = (PBString)lv_into[4];
	}

	// WordCap capitalises the first letter of each word, so "HIGH ST" is stored as "High St".
	ls_str_name = PBSystemFunctions.WordCap(ls_str_name);

	ls_type_name = PBSystemFunctions.WordCap(ls_type_name);

	ls_locality_name = PBSystemFunctions.WordCap(ls_locality_name);

	// A suffix of "0" or "undefined" in any letter case is replaced by the house number itself.
	if ((bool)(ls_housesfx == new PBString("0") | PBSystemFunctions.Upper(ls_housesfx) == new PBString("UNDEFINED")))
	{
		ls_housesfx = ls_housenumbers;
	}

	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

	

	// Arguments bind positionally to the column list, so their order must match it. ls_municip
	// appears twice, filling both municip_code and group_code, and conf_ind is the literal 'N'.
	lv_args = new IPBValue[] { li_allowed, ls_housenumbers, ls_housesfx, li_address, ls_str_name, ls_type_name, ls_locality_name, ls_postcode, ls_prop_no, ls_municip, ls_melway_map, ls_melway_ref, ls_road_type, ls_road_resp, ls_municip, ls_x_coord, ls_y_coord, li_addr_code };
	lst_sql = new DBStatement(new string[] { "insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,gis_x_coord,gis_y_coord,address_ctr)   VALUES (", ",", ",", ",", ",", ",", ",   ", ",", ",", ",'N',", ",", ",", ",   ", ",", ",", ",", ",", ",", ")" }, lv_args);
	PBSQL.Insert(PBSession.CurrentSession.rtthis, lst_sql, lv_args, c__traveller.GetCurrentApplication().sqlca);

	// On failure, ib_db_save is cleared and 0 is returned instead of the allocated id. This
	// function neither commits nor rolls back the insert.
	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
	{
		ib_db_save = new PBBoolean(false);

		return (PBLong)new PBInt(0);
	}

	// User defined fields are created only after a successful insert, for the new id with type
	// "A".
	c__f_rs_create_udfs.f_rs_create_udfs(li_allowed, new PBString("A"));
}





// The result is either the existing id from the check or the newly allocated id.
return li_allowed;

}
}
