/*
 * Builds the list of address keys tied to the name held in il_name_ctr and stores it in il_tctl.
 * Two cursors read current associations that link the name to an address, one for each direction
 * of the link, and append each positive key with its description. Two more cursors gather the
 * property numbers linked to the name in either direction. Each property is then looked up in
 * nucaddress, and its address is added only when it is not already in the list. All queries run on
 * proptransobj, and il_name_ctr must be set before the call.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_prop_rating_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_prop_rating_search : PBNonVisualObject
{
	[PBFunction("of_stack_paddrs", PBModifier.None, PBFunctionType.Other)]
	public virtual void of_stack_paddrs()
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_new_index = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_key = PBLong.DefaultValue;
		PBUnboundedLongArray ll_addresses = new PBUnboundedLongArray();
		PBLong ll_name_ctr = PBLong.DefaultValue;
		PBUnboundedLongArray ll_properties = new PBUnboundedLongArray();
		PBLong ll_index = PBLong.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBUnboundedStringArray ls_descriptions = new PBUnboundedStringArray();
		PBBoolean lb_found = PBBoolean.DefaultValue;
		DBCursor lc_address_as_key2 = null;
		DBCursor lc_address_as_key1 = null;
		DBCursor lc_property_as_key2 = null;
		DBCursor lc_property_as_key1 = null;
		IPBValue[] lv_fetched;
		PBLong ll_property_no;

		// The name key is read once here, and all four cursors bind this local value as their
		// single parameter between the two text parts of each query.
		ll_name_ctr = il_name_ctr;
		// ll_count is the last used index of ll_addresses and ls_descriptions, and both address
		// cursors share it, so the second cursor appends after the first instead of overwriting
		// it.
		ll_count = new PBLong(0);

		// Rows are kept only when the association type does not begin with 'Inf' and today falls
		// inside the effective window: a null start counts as already begun and a null end as
		// never ended.
		lc_address_as_key2 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select nucAssociation.key2,nucAssociationControl.identity2_description    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'address_ctr'    and nucAssociation.key1 = ",
			"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new IPBValue[]{ll_name_ctr}, proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_address_as_key2);
		ll_sqlcode = new PBLong(0);
		// Seeding SQLCode with 0 lets the loop make its first fetch; any non-zero SQLCode after a
		// fetch, at end of rows or on an error, ends the loop without storing that row.
		while (ll_sqlcode == new PBLong(0))
		{
			lv_fetched = new IPBValue[]{ll_key, ls_description};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_address_as_key2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String}, lv_fetched);
			ll_key = (PBLong)lv_fetched[0];
			ls_description = (PBString)lv_fetched[1];
			// SQLCode is read from the transaction right after the fetch, before any other
			// statement on proptransobj can replace it.
			ll_sqlcode = proptransobj.SQLCode;

			if (ll_sqlcode == new PBLong(0))
			{
				// Keys of zero or less are dropped and never take an index.
				if (ll_key > new PBLong(0))
				{
					// Incrementing first puts the first stored key at index 1, matching
					// PowerBuilder's one-based arrays, and keeps each key and its description at
					// the same index.
					ll_count += new PBLong(1);
					ll_addresses[ll_addresses.Extend((int)ll_count)] = ll_key;
					ls_descriptions[ls_descriptions.Extend((int)ll_count)] = ls_description;
				}
			}
		}
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_address_as_key2);

		// This is the same query with the roles swapped: the name is key2 and the address is key1,
		// which catches links recorded in the opposite direction. Keys found here are not checked
		// against those already stored.
		lc_address_as_key1 = new DBCursor("__DBVARPrefix_c2", new string[]{"   select nucAssociation.key1,nucAssociationControl.identity1_description    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'address_ctr'    and nucAssociation.key2 = ",
			"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new IPBValue[]{ll_name_ctr}, proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_address_as_key1);
		ll_sqlcode = new PBLong(0);
		while (ll_sqlcode == new PBLong(0))
		{
			lv_fetched = new IPBValue[]{ll_key, ls_description};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_address_as_key1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String}, lv_fetched);
			ll_key = (PBLong)lv_fetched[0];
			ls_description = (PBString)lv_fetched[1];
			ll_sqlcode = proptransobj.SQLCode;

			if (ll_sqlcode == new PBLong(0))
			{
				if (ll_key > new PBLong(0))
				{
					ll_count += new PBLong(1);
					ll_addresses[ll_addresses.Extend((int)ll_count)] = ll_key;
					ls_descriptions[ls_descriptions.Extend((int)ll_count)] = ls_description;
				}
			}
		}
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_address_as_key1);
		// Reset so that property numbers fill ll_properties from index 1.
		ll_count = new PBLong(0);

		// distinct removes repeats within each property query, but a property linked in both
		// directions can still appear twice in ll_properties.
		lc_property_as_key2 = new DBCursor("__DBVARPrefix_c3", new string[]{"   select distinct nucAssociation.key2    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity1_keyname = 'name_ctr'    and nucAssociationControl.identity2_keyname = 'property_no'    and nucAssociation.key1 = ",
			"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new IPBValue[]{ll_name_ctr}, proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_property_as_key2);
		ll_sqlcode = new PBLong(0);
		while (ll_sqlcode == new PBLong(0))
		{
			lv_fetched = new IPBValue[]{ll_key};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_property_as_key2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lv_fetched);
			ll_key = (PBLong)lv_fetched[0];
			ll_sqlcode = proptransobj.SQLCode;

			if (ll_sqlcode == new PBLong(0))
			{
				if (ll_key > new PBLong(0))
				{
					ll_count += new PBLong(1);
					ll_properties[ll_properties.Extend((int)ll_count)] = ll_key;
				}
			}
		}
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_property_as_key2);

		lc_property_as_key1 = new DBCursor("__DBVARPrefix_c4", new string[]{"   select distinct nucAssociation.key1    from nucAssociation,nucAssociationControl    where nucAssociationControl.association_type = nucAssociation.association_type    and nucAssociationControl.identity2_keyname = 'name_ctr'    and nucAssociationControl.identity1_keyname = 'property_no'    and nucAssociation.key2 = ",
			"    and nucAssociation.association_type NOT LIKE 'Inf%'    and (nucAssociation.date_effective is null or nucAssociation.date_effective <= getdate ())   and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new IPBValue[]{ll_name_ctr}, proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_property_as_key1);
		ll_sqlcode = new PBLong(0);
		while (ll_sqlcode == new PBLong(0))
		{
			lv_fetched = new IPBValue[]{ll_key};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_property_as_key1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lv_fetched);
			ll_key = (PBLong)lv_fetched[0];
			ll_sqlcode = proptransobj.SQLCode;

			if (ll_sqlcode == new PBLong(0))
			{
				if (ll_key > new PBLong(0))
				{
					ll_count += new PBLong(1);
					ll_properties[ll_properties.Extend((int)ll_count)] = ll_key;
				}
			}
		}
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_property_as_key1);

		// Walks every collected property; if none were found, UpperBound returns 0 and the loop
		// body never runs.
		ll_count = new PBLong(1);
		while (ll_count <= PBSystemFunctions.UpperBound(ll_properties))
		{
			ll_property_no = (PBLong)ll_properties[ll_properties.Extend((int)ll_count)];
			lv_fetched = new IPBValue[]{ll_key};
			// Singleton select of the property's address into ll_key; a non-zero SQLCode, such as
			// when no nucaddress row matches, blocks the append below.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select address_ctr     from nucaddress    where property_no = ",
				" "}, new IPBValue[]{ll_property_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ll_property_no}, lv_fetched, new PBDataType[]{PBDataType.Long}, proptransobj);
			ll_key = (PBLong)lv_fetched[0];
			ll_sqlcode = proptransobj.SQLCode;

			lb_found = new PBBoolean(false);
			ll_index = new PBLong(1);
			// Linear search over all addresses gathered so far, including those added for earlier
			// properties, so two properties that share an address add it only once.
			while (ll_index <= PBSystemFunctions.UpperBound(ll_addresses))
			{
				if (ll_key == (PBLong)ll_addresses[ll_index])
				{
					lb_found = new PBBoolean(true);
					break;
				}
				ll_index += new PBLong(1);
			}

			if (lb_found == new PBBoolean(false))
			{
				if (ll_sqlcode == new PBLong(0))
				{
					// ll_count indexes properties here, so the new slot comes from UpperBound.
					// Example: addresses {11, 12}; property 5 maps to 12 and is skipped, and
					// property 6 maps to 30, which goes to index 3, giving {11, 12, 30}.
					ll_new_index = PBSystemFunctions.UpperBound(ll_addresses) + new PBLong(1);
					ll_addresses[ll_addresses.Extend((int)ll_new_index)] = ll_key;
				}
			}
			ll_count += new PBLong(1);
		}
		// Hands the combined address list to the instance field il_tctl, where callers read it.
		il_tctl.AssignFrom(ll_addresses);
	}
}
