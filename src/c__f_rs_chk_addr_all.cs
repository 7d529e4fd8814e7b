/*
 * Looks up the ID of a stored address whose house number, suffix, street, type and locality all
 * equal the five arguments exactly. It reads only the first matching row through a cursor and
 * returns 0 when no row is fetched.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_chk_addr_all", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_addr_all : PBFunction_Object
{

[PBFunctionAttribute("f_rs_chk_addr_all", 0, PBFunctionType.GlobalFunction)]
public static PBLong  f_rs_chk_addr_all(PBString astr_house, PBString astr_suffix, PBString astr_street, PBString astr_type, PBString astr_locality)
{
	PBLong l_id_new=PBLong.DefaultValue;
	PBLong l_return=PBLong.DefaultValue;
	PBString v_house=PBString.DefaultValue;
	PBString v_suffix=PBString.DefaultValue;
	PBString v_street=PBString.DefaultValue;
	PBString v_type=PBString.DefaultValue;
	PBString v_locality=PBString.DefaultValue;
	DBCursor __DBVARPrefix_c10=null;
	v_house = astr_house; 
	v_suffix = astr_suffix; 
	v_street = astr_street; 
	v_type = astr_type; 
	v_locality = astr_locality; 
	// The text fragments and the five values interleave: each value is placed between two
	// fragments, so the order of the value array must follow the order of the where clauses.
	__DBVARPrefix_c10 = new DBCursor("__DBVARPrefix_c10", new String[6]{
		    "   select address_id" + 
		    "    from sr_new_address" + 
		    "    where house_number = ",
		    "    and house_no_suffix = ",
		    "    and street_name = ",
		    "    and type_name = ",
		    "    and locality_name = ",
		    " "}, new IPBValue[5]{ v_house,v_suffix,v_street,v_type,v_locality}, c__traveller.GetCurrentApplication().sqlca);
	if (null == __DBVARPrefix_c10) __DBVARPrefix_c10 = new DBCursor("__DBVARPrefix_c10", new String[6]{
		    "   select address_id" + 
		    "    from sr_new_address" + 
		    "    where house_number = ",
		    "    and house_no_suffix = ",
		    "    and street_name = ",
		    "    and type_name = ",
		    "    and locality_name = ",
		    " "}, new IPBValue[5]{ v_house,v_suffix,v_street,v_type,v_locality}, c__traveller.GetCurrentApplication().sqlca);
	PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c10);
	// The fetch writes the column into this array rather than into the local, so the value is read
	// back from slot 0 afterwards.
	IPBValue[] l_fetched = new IPBValue[1]{ l_id_new};
	PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c10, new DBStatement(new DBOutputVarInfo[1]{ new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1]{ PBDataType.Long}, l_fetched);
	l_id_new = (PBLong)l_fetched[0];
	// A SQLCode of 0 means a row was fetched. The code 100 (no matching address) and -1 (database
	// error) both lead to 0, so callers cannot tell them apart.
	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
	{
		l_return = l_id_new;
	}
	else
	{
		l_return = (PBLong)new PBInt(0);
	}
	// The cursor is closed on every path, whether or not a row was found, before the result is
	// returned.
	PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c10);
	return l_return;
}

public c__f_rs_chk_addr_all()
{
}
}
