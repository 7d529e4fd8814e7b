/*
 * Fills the dw_addr_list DataWindow with addresses linked to the name held in il_name_ctr, adding
 * rows after any that are already there. When istr_cloud_enabled is "Y", the addresses come from
 * invo_zenlebex as a prop_rating_list structure and are copied field by field. Otherwise, a cursor
 * over av_property on proptransobj is read row by row. The house number, alpha, end number and
 * unit number are first assembled into display text. Both paths set order_no to 2 and address_id
 * to zero, and take prop_name from istr_prop_sys_name.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_name_search",PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public partial class c__nvo_name_search : PBNonVisualObject
{
	[PBFunction("of_get_authority_ass_addr_dets",PBModifier.None,PBFunctionType.Function)]
	public virtual void of_get_authority_ass_addr_dets()
	{
		#region Local Variables
		PBLong ll_house_number = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_new_ctr = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_unit_number = PBLong.DefaultValue;
		PBLong ll_id = PBLong.DefaultValue;
		PBString ls_house_name = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_suburb = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_end_suffix = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_no_suffix = PBString.DefaultValue;
		PBString ls_end_ass = PBString.DefaultValue;
		// Created up front so the cloud path still has a structure to test its array against when
		// invo_zenlebex is not valid and no service call is made.
		c__prop_rating_list lstr_addresses = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		DBCursor lds_addresses = null;
		IPBValue[] lpb_fetch_values;
		#endregion
		
		if(this.istr_cloud_enabled == new PBString("Y"))
		{
			if(PBSystemFunctions.IsValid(this.invo_zenlebex) == new PBBoolean(true))
			{
				lstr_addresses = PBSystemFunctions.PBClone(this.invo_zenlebex.uf_get_prop_rating_address(this.il_name_ctr,this.istr_prop_type,this.istr_cloud_url,new PBString("merit_user"),this.istr_ra_data,this.istr_pt_data,this.istr_site));
			}
			// Rows are added only when the returned detail array has at least one element; an
			// empty result leaves dw_addr_list unchanged.
			if(PBSystemFunctions.UpperBound(lstr_addresses.prop_rating_dets) > (PBLong)(new PBInt(0)))
			{
				// PowerBuilder arrays are 1-based, so the loop runs from 1 up to and including the
				// upper bound.
				for(ll_ctr = (PBLong)(new PBInt(1)); ll_ctr <= PBSystemFunctions.UpperBound(lstr_addresses.prop_rating_dets); ll_ctr++)
				{
					// InsertRow(0) appends after the last row and returns the new row's number,
					// which every following SetItem in this pass targets.
					ll_new_ctr = this.dw_addr_list.InsertRow(new PBLong(0));
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("house_number"), lstr_addresses.prop_rating_dets[ll_ctr].house_number);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("house_no_suffix"), lstr_addresses.prop_rating_dets[ll_ctr].house_suffix);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("street_name"), lstr_addresses.prop_rating_dets[ll_ctr].street_name);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("type_name"), lstr_addresses.prop_rating_dets[ll_ctr].street_type);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("locality_name"), lstr_addresses.prop_rating_dets[ll_ctr].locality_name);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("postcode"), lstr_addresses.prop_rating_dets[ll_ctr].postcode);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("property_no"), lstr_addresses.prop_rating_dets[ll_ctr].property_no);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("address_ctr"), lstr_addresses.prop_rating_dets[ll_ctr].address_ctr);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("prop_name"), this.istr_prop_sys_name);
                    // On this path prop_sys comes from istr_prop_type, whereas the database path
                    // writes a fixed "W".
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("prop_sys"), this.istr_prop_type);
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("address_id"), new PBString("0"));
                    this.dw_addr_list.SetItem(ll_new_ctr,new PBString("order_no"), new PBInt(2));
				}
			}
		}
		else
		{
			// Selects the assessment, house parts, street and locality for each property whose
			// owner_nar equals il_name_ctr, which is bound as the single parameter between the two
			// SQL fragments.
			lds_addresses = new DBCursor("__DBVARPrefix_c1",new string[] {"   select distinct (assessment),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "},new IPBValue[] {this.il_name_ctr},this.proptransobj);
			if(lds_addresses == null)
			{
				lds_addresses = new DBCursor("__DBVARPrefix_c1",new string[] {"   select distinct (assessment),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "},new IPBValue[] {this.il_name_ctr},this.proptransobj);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis,lds_addresses);
			do
			{
				// Fetch targets are positional: assessment, house_number, house_alpha,
				// house_end_number, house_end_alpha, unit_number, street_name, street_type_desc,
				// suburb, postcode. So house_alpha lands in ls_end_suffix, house_end_number in
				// ll_unit_number, house_end_alpha in ls_house_suffix and unit_number in ll_id.
				// Reordering the SELECT or this array shifts every value.
				lpb_fetch_values = new IPBValue[] {ll_address_ctr, ll_house_number, ls_end_suffix, ll_unit_number, ls_house_suffix, ll_id, ls_street_name, ls_street_type, ls_suburb, ls_postcode};
				PBSQL.Fetch(PBSession.CurrentSession.rtthis,lds_addresses,new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)},DBFetchDirection.Next),new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String},lpb_fetch_values);
				ll_address_ctr = (PBLong)lpb_fetch_values[0];
				ll_house_number = (PBLong)lpb_fetch_values[1];
				ls_end_suffix = (PBString)lpb_fetch_values[2];
				ll_unit_number = (PBLong)lpb_fetch_values[3];
				ls_house_suffix = (PBString)lpb_fetch_values[4];
				ll_id = (PBLong)lpb_fetch_values[5];
				ls_street_name = (PBString)lpb_fetch_values[6];
				ls_street_type = (PBString)lpb_fetch_values[7];
				ls_suburb = (PBString)lpb_fetch_values[8];
				ls_postcode = (PBString)lpb_fetch_values[9];
				// SQLCode 0 means a row was fetched; any other value (end of data or an error)
				// skips the body and ends the do-while.
				ll_sqlcode = this.proptransobj.SQLCode;
				if(ll_sqlcode == (PBLong)(new PBInt(0)))
				{
					// Reset for each row because both strings are appended to below and would
					// otherwise carry text from the previous fetch.
					ls_house_number = new PBString("");
					ls_end_ass = new PBString("");
					// The house part is house_number plus house_alpha; a null house_number gives
					// an empty house part even when an alpha is present.
					if((bool)PBSystemFunctions.IsNull(ll_house_number))
					{
						ls_house_name = new PBString("");
					}
					else
					{
						ls_house_name = PBSystemFunctions.String(ll_house_number);
						if((bool)!(PBSystemFunctions.IsNull(ls_end_suffix) | ls_end_suffix == new PBString("")))
						{
							ls_house_name += ls_end_suffix;
						}
					}
					// The end part is house_end_number followed by house_end_alpha, each added
					// only when present.
					if((bool)!PBSystemFunctions.IsNull(ll_unit_number))
					{
						ls_end_ass = PBSystemFunctions.String(ll_unit_number);
					}
					if((bool)!(PBSystemFunctions.IsNull(ls_house_suffix) | ls_house_suffix == new PBString("")))
					{
						ls_end_ass += ls_house_suffix;
					}
					// The display text is unit_number, "/", the house part, then "-" and the end
					// part. Example: unit 3, house 12, alpha "A" and end 14 give "3/12A-14".
					if((bool)!PBSystemFunctions.IsNull(ll_id))
					{
						ls_house_number = PBSystemFunctions.String(ll_id) + new PBString("/") + ls_house_name;
					}
					if((bool)!(PBSystemFunctions.IsNull(ls_end_ass) | ls_end_ass == new PBString("")))
					{
						ls_house_number += new PBString("-") + ls_end_ass;
					}
					// With no unit and no end part the text is empty and falls back to the house
					// part alone; otherwise it is cut to its first 25 characters.
					if((bool)(PBSystemFunctions.IsNull(ls_house_number) | ls_house_number == new PBString("")))
					{
						ls_house_number = ls_house_name;
					}
					else
					{
						ls_house_number = PBSystemFunctions.Mid(ls_house_number,new PBInt(1),new PBInt(25));
					}
					// Nulls are replaced with empty strings before Trim and WordCap, so those
					// calls always receive text.
					if((bool)PBSystemFunctions.IsNull(ls_street_name))
					{
						ls_street_name = new PBString("");
					}
					if((bool)PBSystemFunctions.IsNull(ls_street_type))
					{
						ls_street_type = new PBString("");
					}
					if((bool)PBSystemFunctions.IsNull(ls_suburb))
					{
						ls_suburb = new PBString("");
					}
					if((bool)PBSystemFunctions.IsNull(ls_postcode))
					{
						ls_postcode = new PBString("");
					}
					ls_street_name = PBSystemFunctions.Trim(ls_street_name);
					ls_street_type = PBSystemFunctions.Trim(ls_street_type);
					ls_suburb = PBSystemFunctions.Trim(ls_suburb);
					// Postcode is trimmed but not passed to WordCap, so it keeps the case it was
					// stored with.
					ls_postcode = PBSystemFunctions.Trim(ls_postcode);
					// property_no gets the assessment as text, while the address_ctr column below
					// receives the same assessment as a number.
					ls_property_no = PBSystemFunctions.String(ll_address_ctr);
					ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
					ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
					ls_suburb = PBSystemFunctions.WordCap(ls_suburb);
					// The target row is one past the current row count, so each fetched row is
					// written after those already in the list, including rows present before this
					// call.
					ll_new_ctr = this.dw_addr_list.RowCount() + (PBLong)(new PBInt(1));
					// house_number receives only the house number with its alpha, while house_no_suffix
					// receives the combined unit/house-end text.
					this.dw_addr_list.Object["house_number",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_house_name;
                    this.dw_addr_list.Object["house_no_suffix",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_house_number;
                    this.dw_addr_list.Object["street_name",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_street_name;
                    this.dw_addr_list.Object["type_name",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_street_type;
                    this.dw_addr_list.Object["locality_name",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_suburb;
                    this.dw_addr_list.Object["postcode",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_postcode;
                    this.dw_addr_list.Object["property_no",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_property_no;
                    this.dw_addr_list.Object["address_id",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = new PBInt(0);
                    this.dw_addr_list.Object["address_ctr",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ll_address_ctr;
                    this.dw_addr_list.Object["conf_ind",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = ls_house_no_suffix;
                    this.dw_addr_list.Object["prop_sys",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = new PBString("W");
                    this.dw_addr_list.Object["prop_name",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = this.istr_prop_sys_name;
                    this.dw_addr_list.Object["order_no",(PBUInt)(1), new PBUnboundedLongArray(ll_new_ctr)] = new PBInt(2);
				}
			}
while(ll_sqlcode == (PBLong)(new PBInt(0)));
			// Closes the cursor once the fetch loop has ended, whether by end of data or by any
			// other non-zero SQLCode.
			PBSQL.Close(PBSession.CurrentSession.rtthis,lds_addresses);
		}
	}
}
