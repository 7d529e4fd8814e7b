/*
 * Looks up the ID of a stored address from its five parts. House number and suffix must match
 * exactly, while street, type and locality are compared case-insensitively by applying Upper to
 * both the column and the argument. Only the first matching row is fetched, and 0 is returned when
 * none is found or the query fails.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_chk_addr_used", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_addr_used : PBFunction_Object
{

[PBFunctionAttribute("f_rs_chk_addr_used", 0, PBFunctionType.GlobalFunction)]
public static PBLong  f_rs_chk_addr_used(PBString astr_house, PBString astr_suffix, PBString astr_street, PBString astr_type, PBString astr_locality)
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
	// Each closing parenthesis sits at the start of the fragment after an argument, so it closes
	// the Upper call that wraps that argument. For example, a street of "high st" matches a stored
	// "HIGH ST", but a suffix of "a" does not match "A".
	__DBVARPrefix_c10 = new DBCursor("__DBVARPrefix_c10", new String[6]{
		    "   select address_id" + 
		    "    from sr_new_address" + 
		    "    where house_number = ",
		    "    and house_no_suffix = ",
		    "    and Upper (street_name)= Upper (",
		    ")   and Upper (type_name)= Upper (",
		    ")   and Upper (locality_name)= Upper (",
		    ")"}, new IPBValue[5]{ v_house,v_suffix,v_street,v_type,v_locality}, c__traveller.GetCurrentApplication().sqlca);
	if (null == __DBVARPrefix_c10) __DBVARPrefix_c10 = new DBCursor("__DBVARPrefix_c10", new String[6]{
		    "   select address_id" + 
		    "    from sr_new_address" + 
		    "    where house_number = ",
		    "    and house_no_suffix = ",
		    "    and Upper (street_name)= Upper (",
		    ")   and Upper (type_name)= Upper (",
		    ")   and Upper (locality_name)= Upper (",
		    ")"}, new IPBValue[5]{ v_house,v_suffix,v_street,v_type,v_locality}, c__traveller.GetCurrentApplication().sqlca);
	PBSQL.Open(PBSession.CurrentSession.rtthis, __DBVARPrefix_c10);
	// The fetched address_id lands in this array slot and is copied back into l_id_new on the next
	// line.
	IPBValue[] l_fetched = new IPBValue[1]{ l_id_new};
	PBSQL.Fetch(PBSession.CurrentSession.rtthis, __DBVARPrefix_c10, new DBStatement(new DBOutputVarInfo[1]{ new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1]{ PBDataType.Long}, l_fetched);
	l_id_new = (PBLong)l_fetched[0];
	// Any nonzero SQLCode, whether 100 for no row or -1 for an error, makes the function return 0
	// instead of the fetched ID.
	if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
	{
		l_return = l_id_new;
	}
	else
	{
		l_return = (PBLong)new PBInt(0);
	}
	// The cursor is closed after every lookup, including ones that found nothing.
	PBSQL.Close(PBSession.CurrentSession.rtthis, __DBVARPrefix_c10);
	return l_return;
}

public c__f_rs_chk_addr_used()
{
}
}
