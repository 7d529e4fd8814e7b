/*
 * Builds an ID list for one name record and checks whether an address suffix looks like a unit or
 * lot designation. of_stack_cm_addrs reads the name ID from il_name_ctr and runs two cursors in
 * turn on proptransobj. It collects associated property IDs as positive values and mapped address
 * IDs as negated values in one array, then assigns that array to il_tctl. of_is_valid_suffix
 * stands alone and judges its argument only by keywords and numeric patterns.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("nvo_name_search", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject {
	[PBFunction("of_stack_cm_addrs", 0, Sybase.PowerBuilder.PBFunctionType.Other)]

	public virtual void
	of_stack_cm_addrs ()
	{
		PBLong li_property_id = PBLong.DefaultValue;
		PBLong li_ctr = PBLong.DefaultValue;
		PBLong li_exists = PBLong.DefaultValue;
		PBUnboundedLongArray li_ltmp = new PBUnboundedLongArray();
		PBLong ll_name_id = PBLong.DefaultValue;
		DBCursor ldbc_get_props = null;
		DBCursor ldbc_get_cm_addrs = null;
		IPBValue[] lv_fetched = null;
		// il_name_ctr must hold the name ID before this runs, since both cursors filter on it.
		ll_name_id = this.il_name_ctr;
		// The counter is shared by both loops, so address entries are appended after the property
		// entries rather than overwriting them.
		li_ctr = new PBInt(0);
		// The name ID is spliced between the two SQL fragments, giving the properties that are
		// linked to this name and not marked defunct.
		ldbc_get_props = new DBCursor( "__DBVARPrefix_c1", new string[] {"   select NA_Association.EntityID    from NA_Association,PR_Property    Where NA_Association.AssociateID = ", @"    and NA_Association.EntityID = PR_Property.PropertyID    and PR_Property.IsDefunct = 0 "}, new IPBValue[] {ll_name_id}, this.proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_get_props);
		li_exists = new PBInt(0);
		// The loop stops on any nonzero SQLCode, whether that is the end of the rows or an error,
		// and no error is reported.
		while (li_exists == new PBInt(0)) {
			lv_fetched = new IPBValue[] {li_property_id};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_get_props, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lv_fetched);
			li_property_id = (PBLong)lv_fetched[0];
			li_exists = this.proptransobj.SQLCode;
			if (li_exists == new PBInt(0)) {
				// IDs of zero or below are skipped, which keeps the sign free to mark the source
				// of each entry.
				if (li_property_id > new PBInt(0)) {
					li_ctr = li_ctr + new PBInt(1);
					((Sybase.PowerBuilder.PBArray)li_ltmp)[li_ltmp.Extend((int)li_ctr)] = li_property_id;
				}
			}
		}
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_get_props);
		// The second cursor lists the address IDs mapped to the same name.
		ldbc_get_cm_addrs = new DBCursor( "__DBVARPrefix_c2", new string[] {"   select NA_AssociateAddressMap.AddressID    from NA_AssociateAddressMap    Where NA_AssociateAddressMap.AssociateID = ", " "}, new IPBValue[] {ll_name_id}, this.proptransobj);
		PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_get_cm_addrs);
		li_exists = new PBInt(0);
		while (li_exists == new PBInt(0)) {
			lv_fetched = new IPBValue[] {li_property_id};
			PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_get_cm_addrs, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, lv_fetched);
			li_property_id = (PBLong)lv_fetched[0];
			li_exists = this.proptransobj.SQLCode;
			if (li_exists == new PBInt(0)) {
				if (li_property_id > new PBInt(0)) {
					// Addresses are stored negated, so address 57 becomes -57; positive entries
					// are properties and negative entries are addresses.
					li_ctr = li_ctr + new PBInt(1);
					((Sybase.PowerBuilder.PBArray)li_ltmp)[li_ltmp.Extend((int)li_ctr)] = - li_property_id;
				}
			}
		}
		PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_get_cm_addrs);
		// If neither cursor returns rows, il_tctl receives an empty list.
		this.il_tctl.AssignFrom(li_ltmp);
	}
	/// <summary>
	/// Every test below can only set the result to true, so any single match makes the suffix valid
	/// and the result is false only when nothing matches.
	/// </summary>
	[PBFunction("of_is_valid_suffix", 0, Sybase.PowerBuilder.PBFunctionType.Other)]

	public virtual PBBoolean
	of_is_valid_suffix (PBString suffix)
	{
		PBBoolean lb_valid = PBBoolean.DefaultValue;
		PBString  ls_suffix = PBString.DefaultValue;
		PBString  ls_final = PBString.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_len = PBLong.DefaultValue;
		lb_valid = new PBBoolean(false);
		// Uppercasing makes the keyword checks case-insensitive. Pos matches anywhere in the
		// string, so "SLOT" passes through "LOT".
		ls_suffix = PBSystemFunctions.Upper(suffix);
		ll_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("UNIT"));
		if (ll_pos != new PBInt(0)) {
			lb_valid = new PBBoolean(true);
		}
		ll_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("FLAT"));
		if (ll_pos != new PBInt(0)) {
			lb_valid = new PBBoolean(true);
		}
		ll_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("LEVEL"));
		if (ll_pos != new PBInt(0)) {
			lb_valid = new PBBoolean(true);
		}
		ll_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("SHOP"));
		if (ll_pos != new PBInt(0)) {
			lb_valid = new PBBoolean(true);
		}
		ll_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("LOT"));
		if (ll_pos != new PBInt(0)) {
			lb_valid = new PBBoolean(true);
		}
		ll_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("/"));
		if (ll_pos != new PBInt(0)) {
			// The text after the first slash is tested, so "2/15" passes through "15", and
			// "2/15-17" passes through "15" before its dash.
			ls_final = PBSystemFunctions.Mid(ls_suffix, ll_pos + new PBInt(1));
			if (PBSystemFunctions.IsNumber(ls_final)) {
				lb_valid = new PBBoolean(true);
				return lb_valid;
			}
			ll_pos = PBSystemFunctions.Pos(ls_final, new PBString("-"));
			if (ll_pos != new PBInt(0)) {
				ls_final = PBSystemFunctions.Left(ls_final, ll_pos - new PBInt(1));
				if (PBSystemFunctions.IsNumber(ls_final)) {
					lb_valid = new PBBoolean(true);
					return lb_valid;
				}
			}
		}
		ll_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("-"));
		if (ll_pos != new PBInt(0)) {
			// A numeric part before the first dash passes, so "12-14" passes through "12".
			ls_final = PBSystemFunctions.Left(ls_suffix, ll_pos - new PBInt(1));
			if (PBSystemFunctions.IsNumber(ls_final)) {
				lb_valid = new PBBoolean(true);
				return lb_valid;
			}
		}
		if (!PBSystemFunctions.IsNumber(ls_suffix)) {
			ll_len = PBSystemFunctions.Len(ls_suffix);
			// Dropping the last character allows one trailing letter, so "12A" passes through
			// "12".
			ls_final = PBSystemFunctions.Left(ls_suffix, ll_len - new PBInt(1));
			if (PBSystemFunctions.IsNumber(ls_final)) {
				lb_valid = new PBBoolean(true);
				return lb_valid;
			}
		}
		// A plain number passes, while a string such as "ABC" reaches this point and returns
		// false.
		if (PBSystemFunctions.IsNumber(ls_suffix)) {
			lb_valid = new PBBoolean(true);
		}
		return lb_valid;
	}
}
