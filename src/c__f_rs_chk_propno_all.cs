/*
 * Looks up an address id by matching six address parts against sr_new_address, comparing
 * upper-cased values on both sides so that the match ignores case. A cursor is built with the
 * parts as bound values, opened, fetched once and closed. The fetched address_id is returned when
 * the fetch succeeds, otherwise 0.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_propno_all", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_propno_all : PBFunction_Object
{
	[PBFunction("f_rs_chk_propno_all")]
	public static PBLong f_rs_chk_propno_all(c__address_details a_param)
	{
		PBLong vl_aid = PBLong.DefaultValue;
		PBLong vl_count = PBLong.DefaultValue;
		PBString vs_house_nbr = PBString.DefaultValue;
		PBString vs_house_suffix = PBString.DefaultValue;
		PBString vs_street_name = PBString.DefaultValue;
		PBString vs_street_type = PBString.DefaultValue;
		PBString vs_locality = PBString.DefaultValue;
		PBString vs_property_no = PBString.DefaultValue;
		DBCursor vc_address = null;
		IPBValue[] vv_fetch_into;
		// Upper-casing here pairs with Upper() on each column in the query; for example a suffix
		// of a matches a stored A.
		vs_house_nbr = PBSystemFunctions.Upper(a_param.house_number);
		vs_house_suffix = PBSystemFunctions.Upper(a_param.house_suffix);
		vs_street_name = PBSystemFunctions.Upper(a_param.street_name);
		vs_street_type = PBSystemFunctions.Upper(a_param.street_type);
		vs_locality = PBSystemFunctions.Upper(a_param.locality);
		vs_property_no = PBSystemFunctions.Upper(a_param.property_no);
		// Every part must match exactly, property_no included, so all matching rows share the same
		// property_no.
		vc_address = new DBCursor("__DBVARPrefix_c10", new string[] {
			"   select address_id    from sr_new_address    where Upper (house_number)= ",
			"    and Upper (house_no_suffix)= ",
			"    and Upper (street_name)= ",
			"    and Upper (type_name)= ",
			"    and Upper (locality_name)= ",
			"    and Upper (property_no)= ",
			"    order by property_no desc "}, new IPBValue[] {
			vs_house_nbr,
			vs_house_suffix,
			vs_street_name,
			vs_street_type,
			vs_locality, vs_property_no
			}, c__traveller.GetCurrentApplication().sqlca);
		if (vc_address == null)
		{
			vc_address = new DBCursor("__DBVARPrefix_c10", new string[] {
				"   select address_id    from sr_new_address    where Upper (house_number)= ",
				"    and Upper (house_no_suffix)= ",
				"    and Upper (street_name)= ",
				"    and Upper (type_name)= ",
				"    and Upper (locality_name)= ",
				"    and Upper (property_no)= ",
				"    order by property_no desc "}, new IPBValue[] {
				vs_house_nbr,
				vs_house_suffix,
				vs_street_name,
				vs_street_type,
				vs_locality, vs_property_no
				}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, vc_address);
		vv_fetch_into = new IPBValue[] {
			vl_aid
			};
		// Only the first row is fetched, so when several addresses match, just one address_id is
		// returned.
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, vc_address, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, vv_fetch_into);
		vl_aid = (PBLong)vv_fetch_into[0];
		// SQLCode 0 means a row was fetched; 100 for no matching row or -1 for a database error
		// both give 0.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
			vl_count = vl_aid;
		else
			vl_count = new PBInt(0);
		// Closed before returning so the cursor does not stay open between calls.
		PBSQL.Close(PBSession.CurrentSession.rtthis, vc_address);
		return vl_count;
	}
}
