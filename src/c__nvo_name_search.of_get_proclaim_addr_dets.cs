/*
 * Fills the dw_addr_list address list for one name from one of two sources, chosen by
 * istr_cloud_enabled. When that flag is "Y", it asks invo_zenlebex for property rating addresses
 * for name_ctr and appends one row per returned detail. Otherwise it walks the address counters in
 * il_tctl and drops those that the exclusion and need checks reject. For each remaining address it
 * looks up property, street and locality in the nucaddress, nucstreet and nuclocality tables
 * through proptransobj, then writes one row. Rows from both paths get prop_name "P&R", address_id
 * 0 and order_no 2, and the create and destroy overrides fire the constructor and destructor
 * events around the base lifecycle.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Rows are appended without clearing dw_addr_list, so rows already present stay ahead of the
	/// new ones.
	/// </summary>
	[PBFunction("of_get_proclaim_addr_dets", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_get_proclaim_addr_dets(PBLong name_ctr)
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_idx = PBLong.DefaultValue;
		PBLong alladdrctr = PBLong.DefaultValue;
		PBLong alladdrctrmax = PBLong.DefaultValue;
		PBLong il_addrcounter = PBLong.DefaultValue;
		PBLong ll_propertyno = PBLong.DefaultValue;
		PBLong ll_streetno = PBLong.DefaultValue;
		PBLong ll_housenumber = PBLong.DefaultValue;
		PBLong ll_localityctr = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBUnboundedLongArray lal_oldaddressctr = new PBUnboundedLongArray();
		PBString ls_propinfo = PBString.DefaultValue;
		PBString ls_sttype = PBString.DefaultValue;
		PBString ls_localityname = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_parte1 = PBString.DefaultValue;
		PBString ls_parte2 = PBString.DefaultValue;
		PBString ls_stsname = PBString.DefaultValue;
		PBString ls_housesuffix = PBString.DefaultValue;
		PBString ls_sfnum = PBString.DefaultValue;
		PBBoolean lb_exclude = PBBoolean.DefaultValue;
		// Creating the response up front gives the bound check below an instance to read even when
		// invo_zenlebex is not valid and no call is made.
		c__prop_rating_list lstr_response = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
        IPBValue[] __pbrefdims;
		if (istr_cloud_enabled == new PBString("Y"))
		{
			if (PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))
			{
				// The "P" argument and the istr_ cloud, rating, property type and site settings
				// are passed through unchanged, and the result is cloned into lstr_response.
				lstr_response = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_address(name_ctr,new PBString("P"),istr_cloud_url,new PBString("merit_user"),istr_ra_data,istr_pt_data,istr_site));
			}
			if (PBSystemFunctions.UpperBound(lstr_response.prop_rating_dets) > new PBInt(0))
			{
				ll_idx = new PBInt(1);
				// The bound is re-read on each pass, and indexes start at 1 because PowerBuilder
				// arrays are 1-based, so three details give rows for indexes 1, 2 and 3.
				while(ll_idx <= PBSystemFunctions.UpperBound(lstr_response.prop_rating_dets))
				{
					// InsertRow(0) appends at the end and returns the new row number, which every
					// SetItem below targets.
					ll_row = dw_addr_list.InsertRow(new PBInt(0));
					dw_addr_list.SetItem(ll_row,new PBString("house_number"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).house_number);
					dw_addr_list.SetItem(ll_row,new PBString("house_no_suffix"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).house_suffix);
					dw_addr_list.SetItem(ll_row,new PBString("street_name"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).street_name);
					dw_addr_list.SetItem(ll_row,new PBString("type_name"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).street_type);
					dw_addr_list.SetItem(ll_row,new PBString("locality_name"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).locality_name);
					dw_addr_list.SetItem(ll_row,new PBString("postcode"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).postcode);
					dw_addr_list.SetItem(ll_row,new PBString("property_no"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).property_no);
					dw_addr_list.SetItem(ll_row,new PBString("address_ctr"),((c__prop_rating_details)lstr_response.prop_rating_dets[ll_idx]).address_ctr);
					dw_addr_list.SetItem(ll_row,new PBString("prop_name"),new PBString("P&R"));
					// Cloud rows take prop_sys from istr_prop_type, while rows from the database
					// path always get "P".
					dw_addr_list.SetItem(ll_row,new PBString("prop_sys"),istr_prop_type);
					dw_addr_list.SetItem(ll_row,new PBString("address_id"),new PBString("0"));
					dw_addr_list.SetItem(ll_row,new PBString("order_no"),new PBInt(2));
					ll_idx += (PBLong)1;
				}
			}

		}
		else
		{
			// of_stack_paddrs runs before il_tctl's upper bound is read, so the loop sees il_tctl
			// as that call leaves it.
			of_stack_paddrs();
			alladdrctr = new PBInt(0);
			alladdrctrmax = PBSystemFunctions.UpperBound(il_tctl);
			while(alladdrctr < alladdrctrmax)
			{
				// The counter is advanced at the top of the loop so that each continue below still
				// moves on; with an upper bound of 4 it takes the values 1 to 4.
				alladdrctr += (PBLong)new PBInt(1);
				il_addrcounter = (PBLong)((PBArray)il_tctl)[alladdrctr];
				ll_propertyno = new PBInt(0);
				ll_streetno = new PBInt(0);
				ll_housenumber = new PBInt(0);
				// An address is skipped when of_chk_if_excluded returns true or when
				// of_chk_if_needed returns false, so both checks must pass before any table is
				// read.
				lb_exclude = of_chk_if_excluded(il_addrcounter);
				if (lb_exclude == new PBBoolean(true))
				{
					continue;
				}
				lb_exclude = of_chk_if_needed(il_addrcounter);
				if (lb_exclude == new PBBoolean(false))
				{
					continue;
				}
				__pbrefdims = new IPBValue[]{ll_propertyno,ll_streetno,ll_housenumber};
				// The three columns come back through __pbrefdims in the order property_no,
				// street_no, house_no and are copied out below.
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select property_no,street_no,house_no     from nucaddress    where address_ctr = ","    "},new IPBValue[]{il_addrcounter}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{il_addrcounter},__pbrefdims,new PBDataType[]{PBDataType.Long,PBDataType.Long,PBDataType.Long},proptransobj);
				ll_propertyno = (PBLong)__pbrefdims[0];
				ll_streetno = (PBLong)__pbrefdims[1];
				ll_housenumber = (PBLong)__pbrefdims[2];
				// The SQLCode values are recorded after each select but never tested. A failed
				// street or locality lookup still writes a row, with the values it would have
				// read left at their defaults.
				ll_sqlcode = proptransobj.SQLCode;
				
				// ls_propinfo is assigned only here, but the check below skips every address whose
				// property number is null or below 1, so each written row carries the current
				// address's number.
				if (PBSystemFunctions.IsNull(ll_propertyno))
				{
					ll_propertyno = new PBInt(0);
				}
				else
				{
					ls_propinfo = PBSystemFunctions.String(ll_propertyno);
				}
				if (PBSystemFunctions.IsNull(ll_streetno))
				{
					ll_streetno = new PBInt(0);
				}
				// Either number below 1 skips the address; for example, property 12 with street 0
				// is dropped.
				if (ll_propertyno < new PBInt(1) | ll_streetno < new PBInt(1))
				{
					continue;
				}
				// Resetting these keeps a previous address's street and locality values from being
				// written when a lookup returns nothing.
				ls_stsname = PBString.DefaultValue;
				ll_localityctr = PBLong.DefaultValue;
				ls_localityname = PBString.DefaultValue;
				ls_postcode = PBString.DefaultValue;
				__pbrefdims = new IPBValue[]{ls_stsname,ll_localityctr};
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select street_name,locality_ctr     from nucstreet    where street_no = ","    "},new IPBValue[]{ll_streetno}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{ll_streetno},__pbrefdims,new PBDataType[]{PBDataType.String,PBDataType.Long},proptransobj);
				ls_stsname = (PBString)__pbrefdims[0];
				ll_localityctr = (PBLong)__pbrefdims[1];
				ll_sqlcode = proptransobj.SQLCode;
				
				__pbrefdims = new IPBValue[]{ls_localityname,ls_postcode};
				// The locality lookup uses the locality_ctr from the street row just read, so it
				// must follow the street select.
				PBSQL.Select(PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{"select locality_name,postcode     from nuclocality    where locality_ctr = ","    "},new IPBValue[]{ll_localityctr}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{ll_localityctr},__pbrefdims,new PBDataType[]{PBDataType.String,PBDataType.String},proptransobj);
				ls_localityname = (PBString)__pbrefdims[0];
				ls_postcode = (PBString)__pbrefdims[1];
				ll_sqlcode = proptransobj.SQLCode;
				
				// The house number is converted to text and written to the house_number column,
				// while the suffix column gets ls_sfnum instead.
				ls_housesuffix = PBSystemFunctions.String(ll_housenumber);
				of_divide_parts(ls_stsname);
				// istr_part1 and istr_part2 are read only after of_divide_parts(ls_stsname), so
				// these lines depend on that call coming first.
				ls_parte1 = istr_part1;
				ls_parte1 = PBSystemFunctions.WordCap(ls_parte1);
				ls_parte2 = istr_part2;
				// The second part is uppercased before f_rs_get_str_type sees it, and its result
				// is then word-capitalised.
				ls_parte2 = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_parte2));
				ls_parte2 = PBSystemFunctions.WordCap(ls_parte2);
				ls_localityname = PBSystemFunctions.WordCap(ls_localityname);
				ls_sfnum = c__f_rs_build_pro_suffix.f_rs_build_pro_suffix(il_addrcounter,proptransobj);
				// Each address is addressed as one past the current row count, so every column
				// assignment below targets the position after the last existing row.
				ll_row = dw_addr_list.RowCount() + new PBInt(1);
				dw_addr_list.Object["house_number",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_housesuffix;
				dw_addr_list.Object["house_no_suffix",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_sfnum;
				dw_addr_list.Object["street_name",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_parte1;
				dw_addr_list.Object["type_name",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_parte2;
				dw_addr_list.Object["locality_name",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_localityname;
				dw_addr_list.Object["postcode",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_postcode;
				dw_addr_list.Object["property_no",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_propinfo;
				dw_addr_list.Object["address_id",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = new PBInt(0);
				dw_addr_list.Object["address_ctr",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = il_addrcounter;
				dw_addr_list.Object["conf_ind",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = ls_sttype;
				dw_addr_list.Object["prop_sys",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = new PBString("P");
				dw_addr_list.Object["prop_name",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = new PBString("P&R");
				dw_addr_list.Object["order_no",new PBUInt((ushort)1),new PBUnboundedLongArray(new PBLong[]{ll_row})] = new PBInt(2);
				((PBArray)lal_oldaddressctr)[lal_oldaddressctr.Extend((int)ll_row)] = il_addrcounter;
			}


		}
	}

	[PBEvent("create")]
	public override void create()
	{
		// The base create runs before the constructor event, so the object is already set up when
		// the constructor script starts.
		base.create();
		this.TriggerEvent(new PBString("constructor"));
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		// The destructor event fires before base.destroy, while the object is still intact.
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}
}
