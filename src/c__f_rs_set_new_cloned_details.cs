/*
 * Reassigns the routing details of an existing service request. It reads the request's address,
 * location and service, request and function codes, and resolves the street address. It asks
 * f_rs_serv_area for the service area and provider, then passes the request's received_by value
 * with those to f_rs_set_responsible. The responsible code returned selects a division and
 * department. The resulting responsible, division, department and priority codes are written back
 * onto the same sr_requests row. All statements run on the application's sqlca transaction in this
 * order, because each step feeds the next.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_set_new_cloned_details", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_new_cloned_details : PBFunction_Object
{
	[PBFunction("f_rs_set_new_cloned_details", PBModifier.Public, PBFunctionType.GlobalFunction)]
	public static void f_rs_set_new_cloned_details(PBLong a_new_request_id)
	{
		PBLong ll_old_request_id = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_location_id = PBLong.DefaultValue;
		PBLong ll_lookup_id = PBLong.DefaultValue;
		PBLong ll_house_no = PBLong.DefaultValue;
		PBString ls_received_by = PBString.DefaultValue;
		PBString ls_road_name = PBString.DefaultValue;
		PBString ls_road_type = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_s_area = PBString.DefaultValue;
		PBString ls_s_subarea = PBString.DefaultValue;
		PBString ls_s_provider = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_priority_code = PBString.DefaultValue;
		PBString ls_disrespcode = PBString.DefaultValue;
		c__st_rs_area_prov lnv_area_prov = (c__st_rs_area_prov) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov));
		c__st_rs_code_ret lnv_resp = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
		// The passed id names the request being read and also the row updated at the end; no new
		// row is inserted here.
		ll_old_request_id = a_new_request_id;

		IPBValue[] lv_request_values = new IPBValue[] {
			ll_address_id, 
			ll_location_id, 
			ls_service_code, 
			ls_request_code, 
			ls_function_code};
		// The select writes its results into the output array, so the locals are copied back out
		// of that array afterwards.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select address_id,location_id,service_code,request_code,function_code " +
			"    from sr_requests" + 
			"    where request_id = ", 
			" "}, new IPBValue[] {ll_old_request_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}), new IPBValue[] {ll_old_request_id}, lv_request_values, new PBDataType[] {
			PBDataType.Long, 
			PBDataType.Long, 
			PBDataType.String, 
			PBDataType.String, 
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ll_address_id = (PBLong) lv_request_values[0];
		ll_location_id = (PBLong) lv_request_values[1];
		ls_service_code = (PBString) lv_request_values[2];
		ls_request_code = (PBString) lv_request_values[3];
		ls_function_code = (PBString) lv_request_values[4];

		// A location id takes precedence over an address id: location 12 with address 40 looks up
		// 12, and location 0 with address 40 looks up 40. If both are zero, the lookup id keeps
		// its initial value.
		if (!(bool) (ll_location_id == (PBLong)(new PBInt(0))))
		{
			ll_lookup_id = ll_location_id;
		}
		else if (!(bool) (ll_address_id == (PBLong)(new PBInt(0))))
		{					
			ll_lookup_id = ll_address_id;		
		}

		IPBValue[] lv_address_values = new IPBValue[] {
			ll_house_no, 
			ls_road_name, 
			ls_road_type, 
			ls_locality};
		// Whichever id was chosen is matched against address_id in sr_new_address, so a location
		// id is used as an address key here.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select house_number,street_name,type_name,locality_name " +
			"    from sr_new_address" + 
			"    where address_id = ", 
			" "}, new IPBValue[] {ll_lookup_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}), new IPBValue[] {ll_lookup_id}, lv_address_values, new PBDataType[] {
			PBDataType.Long, 
			PBDataType.String, 
			PBDataType.String, 
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ll_house_no = (PBLong) lv_address_values[0];
		ls_road_name = (PBString) lv_address_values[1];
		ls_road_type = (PBString) lv_address_values[2];
		ls_locality = (PBString) lv_address_values[3];

		// The area, subarea and provider depend on the street address together with the three
		// codes read from the request.
		lnv_area_prov = PBSystemFunctions.PBClone(c__f_rs_serv_area.f_rs_serv_area(ll_house_no, ls_road_name, ls_road_type, ls_locality, ls_service_code, ls_request_code, ls_function_code));
		ls_s_area = lnv_area_prov.s_area;
		ls_s_subarea = lnv_area_prov.s_subarea;
		ls_s_provider = lnv_area_prov.s_provider;

		// A null or empty provider falls back to default_prov from sr_parameters; that select has
		// no where clause and reads a single value.
		if ((bool) (PBSystemFunctions.IsNull((PBAny) ls_s_provider) | ls_s_provider == new PBString("")))
		{
			IPBValue[] lv_provider_values = new IPBValue[] {
				ls_s_provider};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select default_prov " +
				"    from sr_parameters "}, null), new DBOutputVarInfo[] {
				new DBOutputVarInfo(false)}), null, lv_provider_values, new PBDataType[] {
				PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_s_provider = (PBString) lv_provider_values[0];
		}

		IPBValue[] lv_received_values = new IPBValue[] {
			ls_received_by};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select received_by " +
			"    from sr_requests" + 
			"    where request_id = ", 
			" "}, new IPBValue[] {ll_old_request_id}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false)}), new IPBValue[] {ll_old_request_id}, lv_received_values, new PBDataType[] {
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_received_by = (PBString) lv_received_values[0];

		// The request's received_by value is the starting responsible code handed to
		// f_rs_set_responsible, which returns the final responsible code in s_key1 and the
		// priority code in s_key2.
		ls_disrespcode = ls_received_by;
		lnv_resp = PBSystemFunctions.PBClone(c__f_rs_set_responsible.f_rs_set_responsible(ls_disrespcode, ls_s_area, ls_s_provider, ls_service_code, ls_request_code, ls_function_code));
		ls_disrespcode = lnv_resp.s_key1;
		ls_priority_code = lnv_resp.s_key2;

		IPBValue[] lv_responsible_values = new IPBValue[] {
			ls_div_code, 
			ls_dep_code};
		// Division and department come from the responsible code chosen above, not from the
		// received_by value it started from.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select div_code,dep_code " +
			"    from sr_responsible" + 
			"    where responsible_code = ", 
			" "}, new IPBValue[] {ls_disrespcode}), new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), 
			new DBOutputVarInfo(false)}), new IPBValue[] {ls_disrespcode}, lv_responsible_values, new PBDataType[] {
			PBDataType.String, 
			PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_div_code = (PBString) lv_responsible_values[0];
		ls_dep_code = (PBString) lv_responsible_values[1];

		// The four derived codes overwrite the request row in one statement; no commit or rollback
		// is issued within this function.
		PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"update sr_requests" + 
			"    set responsible_code = ", 
			",div_code = ", 
			",dep_code = ", 
			",priority_code = ", 
			"    where request_id = ", 
			" "}, new IPBValue[] {
			ls_disrespcode, 
			ls_div_code, 
			ls_dep_code, 
			ls_priority_code, 
			ll_old_request_id}), new IPBValue[] {
			ls_disrespcode, 
			ls_div_code, 
			ls_dep_code, 
			ls_priority_code, 
			ll_old_request_id}, c__traveller.GetCurrentApplication().sqlca);
	}
	public c__f_rs_set_new_cloned_details() {}
}
