/*
 * Fills the address list DataWindow dw_addr_list with candidate addresses, taking them from one of
 * two sources chosen by istr_cloud_enabled. When it is "Y", a property rating lookup made through
 * invo_zenlebex is cloned, and each detail it returns becomes a new row. Otherwise
 * of_stack_cm_addrs runs first, and each signed value in il_tctl that of_chk_if_needed accepts is
 * resolved through proptransobj. Positive values are read as PR_Property ids and the rest as
 * negated NA_Address ids. The resolved parts are word-capped and written to the next row, with
 * prop_sys "M" and order_no 2.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Returns nothing; its only output is the rows it adds to dw_addr_list, and rows already in
	/// the list are left in place.
	/// </summary>
	[PBFunction("of_get_cm_addr_dets", PBModifier.Public, PBFunctionType.Event)]
	public virtual void of_get_cm_addr_dets()
	{
		// Name   : of_get_cm_addr_dets
		// Arguments  :  
		// None.
		//  
		// Returns    :  None.
		//  
		// Description  : Can search either using just Certain Mgmt address or with Property (via Cloud)
		
		
		PBLong ll_row = PBLong.DefaultValue;
		
		PBLong ll_j = PBLong.DefaultValue;
		
		PBLong ll_num = PBLong.DefaultValue;
		
		PBLong ll_streetid = PBLong.DefaultValue;
		
		PBLong ll_suburbid = PBLong.DefaultValue;
		
		PBLong ll_sqlcode = PBLong.DefaultValue;
		
		PBLong ll_address = PBLong.DefaultValue;
		
		PBUnboundedLongArray lla_uc = new PBUnboundedLongArray();
		
		PBLong ll_i = PBLong.DefaultValue;
		
		PBLong ll_pid = PBLong.DefaultValue;
		
		PBString ls_hn = PBString.DefaultValue;
		
		PBString ls_unit = PBString.DefaultValue;
		
		PBString ls_num = PBString.DefaultValue;
		
		PBString ls_street = PBString.DefaultValue;
		
		PBString ls_suburb = PBString.DefaultValue;
		
		PBString ls_postcode = PBString.DefaultValue;
		
		PBString ls_add2 = PBString.DefaultValue;
		
		PBString ls_add3 = PBString.DefaultValue;
		
		PBString ls_part1 = PBString.DefaultValue;
		
		PBString ls_part2 = PBString.DefaultValue;
		
		PBString ls_ns = PBString.DefaultValue;
		
		PBBoolean lb_yes = PBBoolean.DefaultValue;
		
		// A fresh list is created before the branch, so the cloud path still has an object to
		// bound-check when invo_zenlebex is not valid.
		c__prop_rating_list llo_prop_rating_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		
		// The comparison is against an exact "Y"; any other value, including lower case, takes the
		// local address path instead.
		if (istr_cloud_enabled == new PBString("Y"))
		{
			if (PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))
			{
				// The cloud result is cloned into the local list. If invo_zenlebex is not
				// valid, the list stays the fresh empty instance, so the bound check below adds no
				// rows.
				llo_prop_rating_list = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_address(il_name_ctr, istr_prop_type, istr_cloud_url, new PBString("merit_user"), istr_cm_com_id, istr_pt_data, istr_site));
			}
			
			// An empty detail array adds no rows, and the local path is not tried as a fallback.
			if (PBSystemFunctions.UpperBound(llo_prop_rating_list.prop_rating_dets) > (PBLong)new PBInt(0))
			{
				{
					ll_j = (PBLong)new PBInt(1);
					PBLong ll_j_end;
					// The upper bound is read once before the loop, so the loop runs over the
					// details present when it starts.
					ll_j_end = PBSystemFunctions.UpperBound(llo_prop_rating_list.prop_rating_dets);
					for (; ll_j <= ll_j_end; ll_j = ll_j + (PBLong)1)
					{
						// Strictly for sorting Prop addresses that we stack if Option B search is Street & Both Part 1 & 2
						ll_num = dw_addr_list.InsertRow((PBLong)new PBInt(0));
						
						// Each field is copied unchanged from the cloud detail, so there is no
						// WordCap or street type conversion on this path, unlike the local path.
						dw_addr_list.SetItem(ll_num, new PBString("house_number"), ((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).house_number);
						
						dw_addr_list.SetItem(ll_num, new PBString("house_no_suffix"), ((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).house_suffix);
						
						dw_addr_list.SetItem(ll_num, new PBString("street_name"), ((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).street_name);
						
						dw_addr_list.SetItem(ll_num, new PBString("type_name"), ((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).street_type);
						
						dw_addr_list.SetItem(ll_num, new PBString("locality_name"), ((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).locality_name);
						
						dw_addr_list.SetItem(ll_num, new PBString("postcode"), ((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).postcode);
						
						dw_addr_list.SetItem(ll_num, new PBString("property_no"), ((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).property_no);
						
						dw_addr_list.SetItem(ll_num, new PBString("address_ctr"), (PBAny)((c__prop_rating_details)((PBArray)llo_prop_rating_list.prop_rating_dets)[ll_j]).address_ctr);
						
						// prop_name and prop_sys come from instance fields, so every cloud row in
						// one call gets the same values.
						dw_addr_list.SetItem(ll_num, new PBString("prop_name"), istr_prop_sys_name);
						
						dw_addr_list.SetItem(ll_num, new PBString("prop_sys"), istr_prop_type);
						
						// address_id is set to the string "0" here, while the local path writes
						// the integer 0 to the same column.
						dw_addr_list.SetItem(ll_num, new PBString("address_id"), new PBString("0"));
						
						dw_addr_list.SetItem(ll_num, new PBString("order_no"), (PBAny)new PBInt(2));
					}
				}
			}
			
		}
		else
		{
			// of_stack_cm_addrs is called before il_tctl's upper bound is read on the next lines.
			of_stack_cm_addrs();
			
			ll_row = (PBLong)new PBInt(0);
			
			ll_i = PBSystemFunctions.UpperBound(il_tctl);
			// The counter is increased at the top of the body, so each continue still moves on to
			// the next entry. For example, il_tctl = {15, -7} visits 15 as a property id, then -7
			// as address 7.
			for (; ll_row < ll_i; )
			{
				ll_row = ll_row + (PBLong)new PBInt(1);
				
				ll_address = (PBLong)(((PBArray)il_tctl)[ll_row]);
				
				// Entries that of_chk_if_needed rejects add no row.
				lb_yes = of_chk_if_needed(ll_address);
				
				if (lb_yes == new PBBoolean(false))
				{
					continue;
				}
				
				// ls_hn is cleared for every entry, but the other part variables are not reset
				// between iterations.
				ls_hn = new PBString("");
				
				// Sign gives 1 only for a positive value, so zero goes to the NA_Address branch
				// with an id of 0.
				if (PBSystemFunctions.Sign((PBDouble)ll_address) == new PBInt(1))
				{
					// It's a property id
					
					IPBValue[] __dbvars__SELECT1 = new IPBValue[] { (IPBValue)(object)ls_hn, (IPBValue)(object)ls_num, (IPBValue)(object)ls_unit, (IPBValue)(object)ll_streetid, (IPBValue)(object)ll_suburbid };
					
					DBStatement __dbstmnt__SELECT1 = new DBStatement(
						new DBStatement(
							new string[] { "select PropertyNumber,StreetNumber,UnitNumber,StreetID,SuburbID     from PR_Property    where PropertyID = ", "    " },
							new IPBValue[] { (IPBValue)(object)ll_address }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
					
					// All five columns are read in one row through proptransobj, and SQLCode is
					// checked straight after.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbstmnt__SELECT1, new IPBValue[] { (IPBValue)(object)ll_address }, __dbvars__SELECT1, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.Int }, proptransobj);
					
					ls_hn = (PBString)(object)__dbvars__SELECT1[0];
					ls_num = (PBString)(object)__dbvars__SELECT1[1];
					ls_unit = (PBString)(object)__dbvars__SELECT1[2];
					ll_streetid = (PBLong)(object)__dbvars__SELECT1[3];
					ll_suburbid = (PBLong)(object)__dbvars__SELECT1[4];
					
					ll_sqlcode = proptransobj.SQLCode;
					
					// A nonzero SQLCode, such as a not-found result, skips the street and suburb
					// lookups, but the entry still goes on to the row-building steps below.
					if (ll_sqlcode == (PBLong)new PBInt(0))
					{
						if (PBSystemFunctions.IsNull(ls_hn))
						{
							ls_hn = new PBString("");
						}
						
						// A property without a property number adds no row. Null was turned into
						// an empty string first, so null is skipped too.
						if (ls_hn == new PBString(""))
						{
							continue;
						}
						
						// Get Street from Street ID on property
						
						IPBValue[] __dbvars__SELECT2 = new IPBValue[] { (IPBValue)(object)ls_street };
						
						DBStatement __dbstmnt__SELECT2 = new DBStatement(
							new DBStatement(
								new string[] { "select Name     from PR_Street    where StreetID = ", "    " },
								new IPBValue[] { (IPBValue)(object)ll_streetid }),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
						
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbstmnt__SELECT2, new IPBValue[] { (IPBValue)(object)ll_streetid }, __dbvars__SELECT2, new PBDataType[] { PBDataType.String }, proptransobj);
						
						ls_street = (PBString)(object)__dbvars__SELECT2[0];
						// The street and suburb lookups reuse proptransobj. A failed lookup does
						// not stop the row from being added; it clears the name it looked for.
						ll_sqlcode = proptransobj.SQLCode;
						if (ll_sqlcode != (PBLong)new PBInt(0))
						{
							ls_street = new PBString("");
						}
						
						// Get Suburb from Suburb ID on property
						
						IPBValue[] __dbvars__SELECT3 = new IPBValue[] { (IPBValue)(object)ls_suburb };
						
						DBStatement __dbstmnt__SELECT3 = new DBStatement(
							new DBStatement(
								new string[] { "select Name     from PR_Suburb    where SuburbID = ", "    " },
								new IPBValue[] { (IPBValue)(object)ll_suburbid }),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
						
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbstmnt__SELECT3, new IPBValue[] { (IPBValue)(object)ll_suburbid }, __dbvars__SELECT3, new PBDataType[] { PBDataType.String }, proptransobj);
						
						ls_suburb = (PBString)(object)__dbvars__SELECT3[0];
						ll_sqlcode = proptransobj.SQLCode;
						if (ll_sqlcode != (PBLong)new PBInt(0))
						{
							ls_suburb = new PBString("");
						}
					}
					
					// Null is turned into an empty string first, so the empty check on the next
					// step also covers null.
					if (PBSystemFunctions.IsNull(ls_unit))
					{
						ls_unit = new PBString("");
					}
					
					// When there is no unit number, the suffix takes the street number's value, so
					// house_number and house_no_suffix hold the same text.
					if (ls_unit == new PBString(""))
					{
						ls_unit = ls_num;
					}
					
					// of_divide_parts works on the street name and leaves its result in istr_part1
					// and istr_part2, which are read straight after.
					of_divide_parts(ls_street);
					
					// If no first part comes back, the whole street name is used as the street
					// name.
					if (PBSystemFunctions.IsNull(istr_part1) || istr_part1 == new PBString(""))
					{
						ls_part1 = ls_street;
					}
					else
					{
						ls_part1 = istr_part1;
					}
					
					// ls_part2 is taken as is, even when it is null or empty.
					ls_part2 = istr_part2;
				}
				else
				{
					// The negative address is turned back into a positive id. For example, -7
					// becomes AddressID 7.
					ll_pid = (PBLong)PBSystemFunctions.Abs((PBDouble)ll_address);
					
					IPBValue[] __dbvars__SELECT4 = new IPBValue[] { (IPBValue)(object)ll_suburbid, (IPBValue)(object)ls_street, (IPBValue)(object)ls_add2 };
					
					DBStatement __dbstmnt__SELECT4 = new DBStatement(
						new DBStatement(
							new string[] { "select SuburbID,AddressLine1,AddressLine2     from NA_Address    where AddressID = ", " " },
							new IPBValue[] { (IPBValue)(object)ll_pid }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
					
					// The NA_Address and NA_Suburb reads also go through proptransobj, the same
					// transaction as the PR_ tables.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbstmnt__SELECT4, new IPBValue[] { (IPBValue)(object)ll_pid }, __dbvars__SELECT4, new PBDataType[] { PBDataType.Int, PBDataType.String, PBDataType.String }, proptransobj);
					
					ll_suburbid = (PBLong)(object)__dbvars__SELECT4[0];
					ls_street = (PBString)(object)__dbvars__SELECT4[1];
					ls_add2 = (PBString)(object)__dbvars__SELECT4[2];
					
					ll_sqlcode = proptransobj.SQLCode;
					
					// Suburb name and postcode are looked up only when the address row was read
					// without error. Otherwise the address lines, suburb and postcode are cleared.
					if (ll_sqlcode == (PBLong)new PBInt(0))
					{
						IPBValue[] __dbvars__SELECT5 = new IPBValue[] { (IPBValue)(object)ls_suburb, (IPBValue)(object)ls_postcode };
						
						DBStatement __dbstmnt__SELECT5 = new DBStatement(
							new DBStatement(
								new string[] { "select Name,Postcode     from NA_Suburb    where SuburbID = ", " " },
								new IPBValue[] { (IPBValue)(object)ll_suburbid }),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
						
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __dbstmnt__SELECT5, new IPBValue[] { (IPBValue)(object)ll_suburbid }, __dbvars__SELECT5, new PBDataType[] { PBDataType.String, PBDataType.String }, proptransobj);
						
						ls_suburb = (PBString)(object)__dbvars__SELECT5[0];
						ls_postcode = (PBString)(object)__dbvars__SELECT5[1];
						
					}
					else
					{
						ls_street = new PBString("");
						ls_add2 = new PBString("");
						ls_suburb = new PBString("");
						ls_postcode = new PBString("");
					}
					
					// Null is turned into an empty string first, so a null second line is not
					// joined onto the street.
					if (PBSystemFunctions.IsNull(ls_add2))
					{
						ls_add2 = new PBString("");
					}
					
					// A second address line is joined to the first with one space. For example,
					// "Unit 3" and "12 High St" become "Unit 3 12 High St".
					if (ls_add2 != new PBString(""))
					{
						ls_street = ls_street + new PBString(" ") + ls_add2;
					}
					
					// of_split_address splits the joined line by reference into number, unit,
					// street name and street type, replacing the values those variables held
					// before.
					of_split_address(ls_street, ref ls_num, ref ls_unit, ref ls_part1, ref ls_part2);
				}
				
				ls_part1 = PBSystemFunctions.WordCap(ls_part1);
				
				// The street type is upper-cased before f_rs_get_str_type is called. Its result is
				// then word-capped, so the stored type is in mixed case whatever form the lookup
				// returns.
				ls_part2 = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_part2));
				
				ls_part2 = PBSystemFunctions.WordCap(ls_part2);
				
				ls_suburb = PBSystemFunctions.WordCap(ls_suburb);
				
				// The row index is one past the current row count. The columns below are written
				// at that index, address_ctr keeps the signed value, and prop_sys "M" marks these
				// rows apart from the cloud rows.
				ll_num = dw_addr_list.RowCount() + (PBLong)new PBInt(1);
				
				((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_num;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_unit;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_part1;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_part2;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_suburb;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_postcode;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_hn;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)new PBInt(0);
				
				((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ll_address;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)ls_ns;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)new PBString("M");
				
				((PBArray)lla_uc)[lla_uc.Extend((int)ll_num)] = ll_address;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)istr_prop_sys_name;
				
				((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { ll_num })] = (PBAny)new PBInt(2);
			}
		}
	}
}
