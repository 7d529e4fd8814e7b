/*
 * Looks up the active associations between a name and addresses or properties, and returns them as
 * a c__name_addr_link_list of links ready for display. The mode argument picks the direction.
 * "ADDRESS" lists the names linked to prop_ctr into name_links. "NAME" and "REQUEST_NO" first
 * gather address counters into l_addr_ctrs, then describe each one from the address, street and
 * locality tables into addr_links. Every association query skips types starting with "Inf" and
 * keeps only rows whose effective and ended dates bracket the current time. All cursors run on
 * transobj, which is stopped before the list is returned in every mode.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System.Web.UI;
using Sybase.PowerBuilder.DB;

public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
	/// <summary>
	/// Mode is compared after Upper, so "address" behaves like "ADDRESS". Any other mode leaves
	/// both result arrays empty but still reaches the final Stop. prop_ctr is bound into every
	/// fixed query as the association key, and in "REQUEST_NO" mode it is taken directly as an
	/// address counter.
	/// </summary>
	[PBFunction("uf_ci_name_addr_links", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__name_addr_link_list uf_ci_name_addr_links(PBString mode, PBLong prop_ctr)
	{
		PBLong		l_addr_ctr = 0;
		PBLong		l_assoc_ctr = 0;
		// Holds the address counters to describe, filled from index 1. In NAME mode these are the
		// address keys linked to the name plus the addresses resolved from its property numbers.
		PBUnboundedLongArray		l_addr_ctrs = new PBUnboundedLongArray();
		PBLong		l_idx = 0;
		PBLong		l_name_ctr = 0;
		// In NAME mode this array receives property numbers, not name counters, because the
		// property cursor fetches into l_name_ctr.
		PBUnboundedLongArray		l_name_ctrs = new PBUnboundedLongArray();
		PBLong		l_res = 0;
		// Shared position counter: it indexes the next slot in whichever array the current loop
		// fills, and it is reset to 0 before each new fill.
		PBLong		l_pos = 0;
		PBLong		l_prop = 0;
		PBUnboundedLongArray		l_prop_ctrs = new PBUnboundedLongArray();
		PBLong		l_property_no = 0;
		PBString		s_name = "";
		PBString		s_given_names = "";
		PBString		s_home_phone = "";
		PBString		s_work_phone = "";
		PBString		s_fax_phone = "";
		PBString		s_mobile_phone = "";
		PBString		s_email_address = "";
		PBString		s_title_desc = "";
		PBString		s_assoc_desc = "";
		PBString		s_descrip = "";
		PBString		s_object_ctr = "";
		PBString		s_sql = "";
		PBString		s_street_name = "";
		PBString		s_locality = "";
		PBString		s_postcode = "";
		PBString		s_house_no = "";
		PBString		s_property_no = "";
		PBBoolean		b_exists =  PBBoolean.DefaultValue;
		// Created empty; only the branch chosen by mode fills one of its two arrays, name_links or
		// addr_links.
		c__name_addr_link_list		name_addr_links = ((c__name_addr_link_list)PBSession.GetCurrentSession().CreateInstance(typeof(c__name_addr_link_list) ));
		c__db_connection_result		ws_result = ((c__db_connection_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__db_connection_result) ));
		DBCursor		ldb_list = null;
		DBCursor		ldb_list2 = null;
		DBCursor		ldb_list3 = null;
		DBCursor		ldb_list4 = null;
		// The "CI" connection is requested before any query. Every statement below runs on
		// transobj, which is stopped just before the return.
		ws_result = PBSystemFunctions.PBClone( uf_connect_sys(new PBString("CI")));
		l_prop = ws_result.ws_status;
		
		//  
		// Build a list of address links for the passed name_details 
		//
		
		if(PBSystemFunctions.Upper(mode) == "ADDRESS")
		{
			// The union covers both ways an association can be stored: prop_ctr as key1 with the
			// name in key2, or the reverse. nucAssociationControl's key names pick out address_ctr
			// or PROPERTY_NO on one side and name_ctr on the other. UNION also drops identical
			// rows, so a name linked to prop_ctr through several associations comes back once. The
			// result is ordered by given names, then name.
			ldb_list = new DBCursor("__DBVARPrefix_c1", new string[]{
"   select nucName.name_ctr,nucName.name,nucName.given_names,nucName.home_phone,nucName.work_phone,nucName.fax_phone,nucName.mobile_phone,nucName.email_address,nucName.title_desc    from nucAssociationControl (NOLOCK)   join nucAssociation (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    join nucname (NOLOCK)on nucAssociation.key2 = nucname.name_ctr    where nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname in ('address_ctr','PROPERTY_NO')   and nucAssociation.key1 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   union    select nucName.name_ctr,nucName.name,nucName.given_names,nucName.home_phone,nucName.work_phone,nucName.fax_phone,nucName.mobile_phone,nucName.email_address,nucName.title_desc    from nucAssociationControl (NOLOCK)   join nucAssociation (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    join nucname (NOLOCK)on nucAssociation.key1 = nucname.name_ctr    where nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname in ('address_ctr','PROPERTY_NO')   and nucAssociation.key2 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   order by nucname.given_names asc,nucname.name asc ",
}, new IPBValue[] {prop_ctr, prop_ctr}, transobj);
			if(ldb_list == null)
			{
				ldb_list = new DBCursor("__DBVARPrefix_c1", new string[]{
"   select nucName.name_ctr,nucName.name,nucName.given_names,nucName.home_phone,nucName.work_phone,nucName.fax_phone,nucName.mobile_phone,nucName.email_address,nucName.title_desc    from nucAssociationControl (NOLOCK)   join nucAssociation (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    join nucname (NOLOCK)on nucAssociation.key2 = nucname.name_ctr    where nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname in ('address_ctr','PROPERTY_NO')   and nucAssociation.key1 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   union    select nucName.name_ctr,nucName.name,nucName.given_names,nucName.home_phone,nucName.work_phone,nucName.fax_phone,nucName.mobile_phone,nucName.email_address,nucName.title_desc    from nucAssociationControl (NOLOCK)   join nucAssociation (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    join nucname (NOLOCK)on nucAssociation.key1 = nucname.name_ctr    where nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname in ('address_ctr','PROPERTY_NO')   and nucAssociation.key2 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   order by nucname.given_names asc,nucname.name asc ",
}, new IPBValue[] {prop_ctr, prop_ctr}, transobj);
			}
			
			// Rows are read until SQLCode becomes non-zero, so both the end of the result set and
			// a database error end the loop. Only a fetch that returns SQLCode 0 adds a link.
			PBSQL.Open( PBSession.CurrentSession.rtthis, ldb_list);
			do
			{
				
				//  
				// SELECT Statement 
				//  
				IPBValue[] name_vals = new IPBValue[] {l_name_ctr, s_name, s_given_names, s_home_phone, s_work_phone, s_fax_phone, s_mobile_phone, s_email_address, s_title_desc};
				// Fetch writes into name_vals, and the assignments that follow copy each value
				// back into its local in column order.
				PBSQL.Fetch( PBSession.CurrentSession.rtthis, ldb_list, new DBStatement( new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, name_vals );
				l_name_ctr = (PBLong)name_vals[0];
				s_name = (PBString)name_vals[1];
				s_given_names = (PBString)name_vals[2];
				s_home_phone = (PBString)name_vals[3];
				s_work_phone = (PBString)name_vals[4];
				s_fax_phone = (PBString)name_vals[5];
				s_mobile_phone = (PBString)name_vals[6];
				s_email_address = (PBString)name_vals[7];
				s_title_desc = (PBString)name_vals[8];
				if((transobj.SQLCode == 0))
				{
					// l_pos is still 0 on entry, so the first name becomes element 1 of
					// name_links. Each later row takes the next index.
					l_pos++;
					// Null name parts are blanked so the concatenation for the description yields
					// text rather than null.
					if(PBSystemFunctions.IsNull(s_name))
					{
						s_name = "";
					}
					if(PBSystemFunctions.IsNull(s_given_names))
					{
						s_given_names = "";
					}
					// Example: title "Dr", given names "A" and name "B" give "Dr A B". With no
					// given names the result is "Dr  B" with two inner spaces, because Trim strips
					// only the ends.
					if(PBSystemFunctions.IsNull(s_title_desc))
					{
						s_title_desc = "";
					}
					
					//  
					// Build Description
					//  
					s_descrip = PBSystemFunctions.Trim(s_title_desc + new PBString(" ") + s_given_names + new PBString(" ") + s_name);
					
					//  
					// Assign to the Return Value 
					//  
					((c__name_addr_link_details)((PBArray)name_addr_links.name_links)[name_addr_links.name_links.Extend((int)(l_pos))]).name_id = l_name_ctr;
					((c__name_addr_link_details)((PBArray)name_addr_links.name_links)[name_addr_links.name_links.Extend((int)(l_pos))]).name_ctr = l_name_ctr;
					((c__name_addr_link_details)((PBArray)name_addr_links.name_links)[name_addr_links.name_links.Extend((int)(l_pos))]).mode = new PBString("NAME");
					((c__name_addr_link_details)((PBArray)name_addr_links.name_links)[name_addr_links.name_links.Extend((int)(l_pos))]).sys_name = new PBString("PROPERTY");
					((c__name_addr_link_details)((PBArray)name_addr_links.name_links)[name_addr_links.name_links.Extend((int)(l_pos))]).link_desc = s_descrip;
				}
			}while(!(transobj.SQLCode != 0));
			// The cursor is closed here, while transobj itself stays open until the shared Stop at
			// the end of the method.
			PBSQL.Close( PBSession.CurrentSession.rtthis, ldb_list);
		}
		else if(PBSystemFunctions.Upper(mode) == "NAME" || PBSystemFunctions.Upper(mode) == "REQUEST_NO")
		{
			
			// Only "NAME" searches the associations. "REQUEST_NO" goes to the else branch, which
			// stores prop_ctr as the single address counter.
			if(PBSystemFunctions.Upper(mode) == "NAME")
			{
				
				// l_prop_ctrs has not been filled, so this leaves l_addr_ctrs empty, and l_pos is
				// still 0 for the first cursor.
				l_addr_ctrs.AssignFrom( l_prop_ctrs);
				
				//  select the property ctrs that this name is associated with 
				ldb_list2 = new DBCursor("__DBVARPrefix_c2", new string[]{
"   select nucAssociation.key2,nucAssociationControl.identity2_description    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname in ('address_ctr')   and nucAssociation.key1 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   union    select nucAssociation.key1,nucAssociationControl.identity1_description    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname in ('address_ctr')   and nucAssociation.key2 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())",
}, new IPBValue[] {prop_ctr, prop_ctr}, transobj);
				if(ldb_list2 == null)
				{
					ldb_list2 = new DBCursor("__DBVARPrefix_c2", new string[]{
"   select nucAssociation.key2,nucAssociationControl.identity2_description    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname in ('address_ctr')   and nucAssociation.key1 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   union    select nucAssociation.key1,nucAssociationControl.identity1_description    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname in ('address_ctr')   and nucAssociation.key2 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())",
}, new IPBValue[] {prop_ctr, prop_ctr}, transobj);
				}
				// Every address_ctr key linked to the name, in either direction, is
				// appended to l_addr_ctrs from index 1.
				PBSQL.Open( PBSession.CurrentSession.rtthis, ldb_list2);
				do
				{
					
					//  
					// SELECT Statement 
					//  
					IPBValue[] assoc_vals = new IPBValue[] {l_assoc_ctr, s_assoc_desc};
					// Each fetched key is appended at l_pos as it arrives. UNION has already
					// removed rows that are equal in both key and description.
					PBSQL.Fetch( PBSession.CurrentSession.rtthis, ldb_list2, new DBStatement( new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String}, assoc_vals );
					l_assoc_ctr = (PBLong)assoc_vals[0];
					s_assoc_desc = (PBString)assoc_vals[1];
					if((transobj.SQLCode == 0))
					{
						l_pos++;
						((PBArray)l_addr_ctrs)[l_addr_ctrs.Extend((int)(l_pos))] = l_assoc_ctr;
					}
				}while(!(transobj.SQLCode != 0));
				PBSQL.Close( PBSession.CurrentSession.rtthis, ldb_list2);
				// Reset so that the property numbers fill l_name_ctrs from index 1.
				l_pos = 0;
				
				//  select the property numbers linked to this name ...
				ldb_list3 = new DBCursor("__DBVARPrefix_c3", new string[]{
"   select distinct nucAssociation.key2    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'property_no'    and nucAssociation.key1 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   union    select distinct nucAssociation.key1    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'property_no'    and nucAssociation.key2 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())",
}, new IPBValue[] {prop_ctr, prop_ctr}, transobj);
				if(ldb_list3 == null)
				{
					ldb_list3 = new DBCursor("__DBVARPrefix_c3", new string[]{
"   select distinct nucAssociation.key2    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'property_no'    and nucAssociation.key1 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   union    select distinct nucAssociation.key1    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociationControl.association_type = nucAssociation.association_type    where nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'property_no'    and nucAssociation.key2 = "
,"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())",
}, new IPBValue[] {prop_ctr, prop_ctr}, transobj);
				}
				// Collects each distinct property_no linked to the name, stored in either
				// direction, into l_name_ctrs.
				PBSQL.Open( PBSession.CurrentSession.rtthis, ldb_list3);
				do
				{
					
					//  
					// SELECT Statement 
					//  
					IPBValue[] prop_vals = new IPBValue[] {l_name_ctr};
					PBSQL.Fetch( PBSession.CurrentSession.rtthis, ldb_list3, new DBStatement( new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, prop_vals );
					l_name_ctr = (PBLong)prop_vals[0];
					if((transobj.SQLCode == 0))
					{
						l_pos++;
						((PBArray)l_name_ctrs)[l_name_ctrs.Extend((int)(l_pos))] = l_name_ctr;
					}
				}while(!(transobj.SQLCode != 0));
				PBSQL.Close( PBSession.CurrentSession.rtthis, ldb_list3);
				
				// ... and, finally, to their addresses
				if(PBSystemFunctions.UpperBound(l_name_ctrs) > 0)
				{
					// Each property number is resolved to an address through a singleton select on
					// nucaddress.
					for(l_pos = 1; l_pos <= PBSystemFunctions.UpperBound(l_name_ctrs); l_pos++)
					{
						l_assoc_ctr = (PBLong)((PBArray)l_name_ctrs)[l_pos];
						
						//  
						// Get the address_ctr of the property 
						//  
						l_addr_ctr = 0;
						// l_addr_ctr starts each pass at 0, and only a positive value fetched by
						// the select is treated as an address.
						IPBValue[] addr_vals = new IPBValue[] {l_addr_ctr};
						PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select address_ctr     from nucaddress    where property_no = "," "}, new IPBValue[] {l_assoc_ctr}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {l_assoc_ctr}, addr_vals, new PBDataType[]{PBDataType.Long}, transobj);
						l_addr_ctr = (PBLong)addr_vals[0];
						b_exists = new PBBoolean(false);
						// An address is appended only if no entry already in l_addr_ctrs matches
						// it. The check covers both the keys from the first cursor and the
						// addresses resolved earlier in this loop. Example: with {12, 40}, a
						// property resolving to 40 leaves the array unchanged, while one resolving
						// to 7 makes it {12, 40, 7}.
						if((l_addr_ctr > 0))
						{
							
							//  
							// Checking for doubles (multiple relationships defined between party and property)
							//  
							if(PBSystemFunctions.UpperBound(l_addr_ctrs) > 0)
							{
								for(l_idx = 1; l_idx <= PBSystemFunctions.UpperBound(l_addr_ctrs); l_idx++)
								{
									l_res = (PBLong)((PBArray)l_addr_ctrs)[l_idx];
									if((l_res == l_addr_ctr))
									{
										b_exists = new PBBoolean(true);
										break;
									}
								}
							}
							// New entries go at UpperBound + 1, not at l_pos, because l_pos now
							// walks the property numbers.
							if(b_exists == false)
							{
								((PBArray)l_addr_ctrs)[l_addr_ctrs.Extend((int)PBSystemFunctions.UpperBound(l_addr_ctrs) + (int)((PBLong)1))] = l_addr_ctr;
							}
						}
					}
				}
			}
			else
			{
				((PBArray)l_addr_ctrs)[l_addr_ctrs.Extend((int)((PBLong)1))] = prop_ctr;
			}
			
			// Positive counters are joined with commas for the IN clause below, so {12, 40, 7}
			// gives "12,40,7". A non-positive entry is left out. For example, "REQUEST_NO" with
			// prop_ctr 0 leaves the string empty, and no address query runs.
			if(PBSystemFunctions.UpperBound(l_addr_ctrs) > 0)
			{
				s_object_ctr = new PBString("");
				for(l_pos = 1; l_pos <= PBSystemFunctions.UpperBound(l_addr_ctrs); l_pos++)
				{
					l_addr_ctr = (PBLong)((PBArray)l_addr_ctrs)[l_pos];
					if((l_addr_ctr > 0))
					{
						// The first element starts the string, and each later positive element is
						// added with a leading comma.
						if((l_pos == 1))
						{
							s_object_ctr = PBSystemFunctions.String( l_addr_ctr);
						}
						else
						{
							s_object_ctr += new PBString(",") + PBSystemFunctions.String( l_addr_ctr);
						}
					}
				}
				// An empty list would make the IN clause invalid, so the address lookup runs only
				// when at least one counter was written.
				if(s_object_ctr != "")
				{
					
					//  
					// Build the PropertyAddress Lookup 
					//  
					l_pos = 0;
					// The counter list is concatenated into the statement text rather than bound
					// as a parameter. That is why this query is prepared dynamically through the
					// application's sqlsa. Rows come back ordered by street name, house number,
					// then locality.
					s_sql = new PBString("select address_ctr, house_no, street_name, nuclocality.locality_name, nuclocality.postcode, property_no ") + new PBString("from nucaddress (NOLOCK) ") + new PBString("join nucstreet (NOLOCK) on nucaddress.street_no = nucstreet.street_no ") + new PBString("join nuclocality (NOLOCK) on nucstreet.locality_ctr = nuclocality.locality_ctr ") + new PBString("where address_ctr in (") + s_object_ctr + new PBString(") ") + new PBString("order by street_name asc, house_no asc, nuclocality.locality_name asc");
					ldb_list4 = new DBCursor("__DBVARPrefix_c4", c__traveller.GetCurrentApplication().sqlsa);
					// The cursor is declared on sqlsa and the statement is prepared into sqlsa
					// before OpenDynamically3 opens the cursor with no input values.
					PBSQL.Prepare( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, s_sql.Value, transobj);
					if(ldb_list4 == null)
					{
						ldb_list4 = new DBCursor("__DBVARPrefix_c4", c__traveller.GetCurrentApplication().sqlsa);
					}
					PBSQL.OpenDynamically3( PBSession.CurrentSession.rtthis, ldb_list4, new DBStatement("__DBVARPrefix_c4"), null);
					do
					{
						
						//  
						// SELECT Statement 
						//  
						IPBValue[] link_vals = new IPBValue[] {l_addr_ctr, s_house_no, s_street_name, s_locality, s_postcode, l_property_no};
						// The fetched columns map in order to address_ctr, house number, street
						// name, locality name, postcode and property_no.
						PBSQL.Fetch( PBSession.CurrentSession.rtthis, ldb_list4, new DBStatement( new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, link_vals );
						l_addr_ctr = (PBLong)link_vals[0];
						s_house_no = (PBString)link_vals[1];
						s_street_name = (PBString)link_vals[2];
						s_locality = (PBString)link_vals[3];
						s_postcode = (PBString)link_vals[4];
						l_property_no = (PBLong)link_vals[5];
						if((transobj.SQLCode == 0))
						{
							// l_pos was reset to 0 before the query, so addresses fill addr_links
							// from index 1 in the query's order.
							l_pos++;
							// Null text parts are blanked so the description concatenation below
							// yields text rather than null.
							if(PBSystemFunctions.IsNull(s_house_no))
							{
								s_house_no = "";
							}
							if(PBSystemFunctions.IsNull(s_street_name))
							{
								s_street_name = "";
							}
							if(PBSystemFunctions.IsNull(s_locality))
							{
								s_locality = "";
							}
							if(PBSystemFunctions.IsNull(s_postcode))
							{
								s_postcode = "";
							}
							if(PBSystemFunctions.IsNull(s_property_no))
							{
								s_property_no = "";
							}
							
							//  
							// Build Description
							//  
							s_descrip = PBSystemFunctions.Trim(s_house_no + new PBString(" ") + s_street_name + new PBString(" ") + s_locality + new PBString(" ") + s_postcode);
							// A null or zero property_no gives an empty s_property_no and no
							// suffix; otherwise the number is added in brackets. Example: house
							// "5", street "Main Rd", locality "Northside", postcode "2000" and
							// property_no 314 give "5 Main Rd Northside 2000 (314)".
							if(PBSystemFunctions.IsNull(l_property_no))
							{
								l_property_no = 0;
							}
							if(l_property_no == 0)
							{
								s_property_no = "";
							}
							else
							{
								s_property_no = PBSystemFunctions.String( l_property_no);
							}
							if(s_property_no != "")
							{
								s_descrip += new PBString(" (") + s_property_no + new PBString(")");
							}
							
							//  
							// Assign to the Return Value 
							//  
							((c__name_addr_link_details)((PBArray)name_addr_links.addr_links)[name_addr_links.addr_links.Extend((int)(l_pos))]).address_id = l_addr_ctr;
							((c__name_addr_link_details)((PBArray)name_addr_links.addr_links)[name_addr_links.addr_links.Extend((int)(l_pos))]).address_ctr = l_addr_ctr;
							((c__name_addr_link_details)((PBArray)name_addr_links.addr_links)[name_addr_links.addr_links.Extend((int)(l_pos))]).mode = new PBString("ADDRESS");
							((c__name_addr_link_details)((PBArray)name_addr_links.addr_links)[name_addr_links.addr_links.Extend((int)(l_pos))]).sys_name = new PBString("PROPERTY");
							((c__name_addr_link_details)((PBArray)name_addr_links.addr_links)[name_addr_links.addr_links.Extend((int)(l_pos))]).link_desc = s_descrip;
							((c__name_addr_link_details)((PBArray)name_addr_links.addr_links)[name_addr_links.addr_links.Extend((int)(l_pos))]).property_no = s_property_no;
						}
					}while(!(transobj.SQLCode != 0));
					// The dynamic cursor is closed here, and the transaction is stopped once after
					// all branches, whatever mode ran.
					PBSQL.Close( PBSession.CurrentSession.rtthis, ldb_list4);
				}
			}
		}
		
		//  
		// Close transaction 
		//  
		PBSQL.Stop( PBSession.CurrentSession.rtthis, transobj);
		
		// "ADDRESS" returns only name_links filled. "NAME" and "REQUEST_NO" return only addr_links
		// filled. An unmatched mode returns both arrays empty.
		return name_addr_links;
	}
}
