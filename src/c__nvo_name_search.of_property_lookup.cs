/*
 * Looks up one property's address and returns it in a result object's address list. It refreshes
 * the cloud settings and creates the cloud helper if needed, then reads the project code from
 * sr_parameters. For code "P" it connects to the external property system, and for "L" it uses the
 * current database. Only when il_prop_connect is zero does it fetch the address through the
 * matching per-project lookup and copy its fields into a new list entry; otherwise no entry is
 * added.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System;
using System.Linq;

public partial class c__nvo_name_search : PBNonVisualObject
{
	#region  Functions - Instance/Class
	
	[PBFunction("of_property_lookup", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__address_lookup_result of_property_lookup(PBString property_no, PBLong request_id)
	{
		#region declaration
			PBString ls_project;
			c__address_lookup_det lbt_address;
			c__address_lookup_result lbt_return;
			c__st_rs_assno_addr lstr_addr;
			c__db_connection_result lstr_conn;
			IPBValue[] lv_outputs;
		#endregion
	
		ls_project = PBString.DefaultValue;
		lbt_return = (c__address_lookup_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_result));
		lstr_addr = (c__st_rs_assno_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
		lstr_conn = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		
		this.of_check_cloud_settings();
		
		// The helper is created only when cloud mode is "Y" and no valid instance exists yet, so
		// later calls reuse the same instance.
		if ((bool)(istr_cloud_enabled == new PBString("Y")) && (bool)(PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(false)))
		{
			invo_zenlebex = (c__nvo_zenlebex)CreateInstance(typeof(c__nvo_zenlebex));
		}
		
		// Get the current project selection
		lv_outputs = new IPBValue[]{ls_project};
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{
		"select sys_property     from sr_parameters "},null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, lv_outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_project = (PBString)lv_outputs[0];
		
		// Determine lookup method using project selection
		if ((bool)(ls_project == new PBString("P")))
		{
			// SVSS
			lstr_conn = PBSystemFunctions.PBClone(this.of_connect_prop_sys());
			
			// The connection status is kept in the instance field, and the check below treats zero
			// as connected.
			il_prop_connect = lstr_conn.ws_status;
		}
		else if ((bool)(ls_project == new PBString("L")))
		{
			// LYNX
			il_prop_connect = (PBLong)new PBInt(0);	// LYNX is part of this database already
		}
		// For a project code other than "P" or "L", il_prop_connect keeps whatever value it
		// already had. If that value is zero, an entry is still added, holding lstr_addr's default
		// values.
		if ((bool)(il_prop_connect == (PBLong)new PBInt(0)))
		{
			if ((bool)(ls_project == new PBString("P")))
			{
				// Proclaim
				lstr_addr = PBSystemFunctions.PBClone(this.of_get_proclaim_address_lookup(property_no, request_id));
			}
			else if ((bool)(ls_project == new PBString("L")))
			{
				// Lynx
				lstr_addr = PBSystemFunctions.PBClone(this.of_get_lynx_address_lookup(property_no, request_id));
			}
			
			// The list is grown by one, and the element at the index returned by Extend(1) is the
			// one filled in below.
			lbt_address = (c__address_lookup_det)((PBArray)lbt_return.address_list)[lbt_return.address_list.Extend(1)];
			lbt_address.house_number = lstr_addr.s_house_no;
			// house_suffix is filled from s_house_full, not from a separate suffix field.
			lbt_address.house_suffix = lstr_addr.s_house_full;
			lbt_address.street_name = lstr_addr.s_street_name;
			lbt_address.street_type = lstr_addr.s_street_type;
			lbt_address.locality = lstr_addr.s_locality_name;
			lbt_address.postcode = lstr_addr.s_pcode;
			lbt_address.property_no = lstr_addr.s_property_no;
			lbt_address.address_ctr = lstr_addr.s_address_ctr;
			lbt_address.address_id = lstr_addr.s_address_id;
			lbt_address.unit_no = lstr_addr.s_unit_no;
			lbt_address.street_suffix = lstr_addr.s_street_suffix;
		}
		return lbt_return;
	}
	#endregion
}
