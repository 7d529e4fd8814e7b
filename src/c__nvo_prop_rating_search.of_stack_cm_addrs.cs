/*
 * Two members of a PowerBuilder-runtime class. of_stack_cm_addrs takes the associate id from
 * il_name_ctr, runs two cursors one after the other over proptransobj, and puts the collected ids
 * into il_tctl. Property ids keep their sign and address ids are negated, so the sign shows which
 * query an entry came from. of_is_valid_suffix uses only its argument. It upper-cases the argument
 * and runs a series of keyword, separator and numeric tests on it.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__nvo_prop_rating_search : PBNonVisualObject
{
	#region of_stack_cm_addrs (1:6)

	/// <summary>
	/// Fetches every row of each cursor in turn. Both cursors add to one shared list.
	/// </summary>
	[PBFunction(@"of_stack_cm_addrs",PBModifier.Public,PBFunctionType.Function)]

	public virtual void of_stack_cm_addrs()
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_id = PBLong.DefaultValue;
		PBUnboundedLongArray ll_ids = new PBUnboundedLongArray();
		PBLong ll_associate_id = PBLong.DefaultValue;
		DBCursor lc_properties = null;
		DBCursor lc_addresses = null;
		IPBValue[] lv_out;

		ll_associate_id = il_name_ctr;
		// ll_count is shared by both loops, so address ids go after property ids. For example, two
		// properties and one address fill positions 1, 2 and 3.
		ll_count = new PBLong(0);

		//properties associated with the contact
		lc_properties = new DBCursor(@"__DBVARPrefix_c1", new string[] { @"   select NA_Association.EntityID    from NA_Association,PR_Property    Where NA_Association.AssociateID = ", @"    and NA_Association.EntityID = PR_Property.PropertyID    and PR_Property.IsDefunct = 0 " }, new IPBValue[] { ll_associate_id }, proptransobj);
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_properties);

		ll_sqlcode = new PBLong(0);
		// Any nonzero SQLCode ends the loop. A failed fetch ends it the same way as running out of
		// rows.
		while ((bool)(ll_sqlcode == new PBLong(0)))
		{
			// ll_id is passed as the output slot, and the fetched value is read back from
			// lv_out[0].
			lv_out = new IPBValue[] { ll_id };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_properties, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_out);
			ll_id = (PBLong)lv_out[0];
			ll_sqlcode = proptransobj.SQLCode;
			if ((bool)(ll_sqlcode == new PBLong(0)))
			{
				// Ids of zero or less are skipped and not counted.
				if ((bool)(ll_id > new PBLong(0)))
				{
					ll_count += new PBLong(1);
					// The array is extended to ll_count entries so the new id can be stored.
					ll_ids[ll_ids.Extend((int)ll_count)] = ll_id;
				}
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_properties);

		//addresses mapped to the contact, stored as negative ids
		lc_addresses = new DBCursor(@"__DBVARPrefix_c2", new string[] { @"   select NA_AssociateAddressMap.AddressID    from NA_AssociateAddressMap    Where NA_AssociateAddressMap.AssociateID = ", @" " }, new IPBValue[] { ll_associate_id }, proptransobj);
		PBSQL.Open(PBSession.CurrentSession.rtthis, lc_addresses);

		// This loop reuses the sqlcode reset and continues ll_count from where the property loop
		// stopped.
		ll_sqlcode = new PBLong(0);
		while ((bool)(ll_sqlcode == new PBLong(0)))
		{
			lv_out = new IPBValue[] { ll_id };
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_addresses, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_out);
			ll_id = (PBLong)lv_out[0];
			ll_sqlcode = proptransobj.SQLCode;
			if ((bool)(ll_sqlcode == new PBLong(0)))
			{
				if ((bool)(ll_id > new PBLong(0)))
				{
					ll_count += new PBLong(1);
					// Address ids are stored negated. For example, AddressID 57 becomes -57.
					ll_ids[ll_ids.Extend((int)ll_count)] = -ll_id;
				}
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, lc_addresses);

		// The combined list goes to il_tctl. If neither cursor returns rows, it gets an empty
		// array.
		il_tctl.AssignFrom(ll_ids);
	}

	#endregion

	#region of_is_valid_suffix (8:26)

	/// <summary>
	/// The keyword tests only ever set the result to true and do not return early. Later tests
	/// return true as soon as they match, so any single match yields true.
	/// </summary>
	[PBFunction(@"of_is_valid_suffix",PBModifier.Public,PBFunctionType.Function)]
	public virtual PBBoolean of_is_valid_suffix(PBString suffix)
	{
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		PBString ls_cm = PBString.DefaultValue;
		PBString ls_suffix = PBString.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBLong ll_len = PBLong.DefaultValue;
		#line 9 "c:\devt\merit\belnenor\velsavik.pbl"
		lb_ret = new PBBoolean(false);

		//validate suffix
		#line 12 "c:\devt\merit\belnenor\velsavik.pbl"
		ls_suffix = PBSystemFunctions.Upper(suffix);

		#line 13 "c:\devt\merit\belnenor\velsavik.pbl"
		// Pos returns 0 when the text is absent. This is a substring match, so "2B LOT" or "UNIT
		// 4" both pass.
		pos = PBSystemFunctions.Pos(ls_suffix,new PBString(@"UNIT"));

		#line 14 "c:\devt\merit\belnenor\velsavik.pbl"
		if ((bool)(pos!=new PBInt(0)))
		{
			#line 15 "c:\devt\merit\belnenor\velsavik.pbl"
			lb_ret = new PBBoolean(true);
		}

		#line 17 "c:\devt\merit\belnenor\velsavik.pbl"
		pos = PBSystemFunctions.Pos(ls_suffix,new PBString(@"FLAT"));

		#line 18 "c:\devt\merit\belnenor\velsavik.pbl"
		if ((bool)(pos!=new PBInt(0)))
		{
			#line 19 "c:\devt\merit\belnenor\velsavik.pbl"
			lb_ret = new PBBoolean(true);
		}

		#line 21 "c:\devt\merit\belnenor\velsavik.pbl"
		pos = PBSystemFunctions.Pos(ls_suffix,new PBString(@"LEVEL"));

		#line 22 "c:\devt\merit\belnenor\velsavik.pbl"
		if ((bool)(pos!=new PBInt(0)))
		{
			#line 23 "c:\devt\merit\belnenor\velsavik.pbl"
			lb_ret = new PBBoolean(true);
		}

		#line 26 "c:\devt\merit\belnenor\velsavik.pbl"
		pos = PBSystemFunctions.Pos(ls_suffix,new PBString(@"SHOP"));

		#line 27 "c:\devt\merit\belnenor\velsavik.pbl"
		if ((bool)(pos!=new PBInt(0)))
		{
			#line 28 "c:\devt\merit\belnenor\velsavik.pbl"
			lb_ret = new PBBoolean(true);
		}

		#line 31 "c:\devt\merit\belnenor\velsavik.pbl"
		pos = PBSystemFunctions.Pos(ls_suffix,new PBString(@"LOT"));

		#line 32 "c:\devt\merit\belnenor\velsavik.pbl"
		if ((bool)(pos!=new PBInt(0)))
		{
			#line 33 "c:\devt\merit\belnenor\velsavik.pbl"
			lb_ret = new PBBoolean(true);
		}

		#line 36 "c:\devt\merit\belnenor\velsavik.pbl"
		pos = PBSystemFunctions.Pos(ls_suffix,new PBString(@"/"));

		#line 37 "c:\devt\merit\belnenor\velsavik.pbl"
		if ((bool)(pos!=new PBInt(0)))
		{
			#line 38 "c:\devt\merit\belnenor\velsavik.pbl"
			// Takes the text after the first slash. "3/12" gives "12", which is numeric, so the
			// result is true.
			ls_cm = PBSystemFunctions.Mid(ls_suffix,pos+new PBInt(1));

			#line 39 "c:\devt\merit\belnenor\velsavik.pbl"
			if ((bool)PBSystemFunctions.IsNumber(ls_cm))
			{
				#line 40 "c:\devt\merit\belnenor\velsavik.pbl"
				lb_ret = new PBBoolean(true);
				#line 41 "c:\devt\merit\belnenor\velsavik.pbl"
				return lb_ret;
			}

			#line 43 "c:\devt\merit\belnenor\velsavik.pbl"
			// With a range after the slash, such as "3/12-14", the part before the dash ("12") is
			// tested.
			pos = PBSystemFunctions.Pos(ls_cm,new PBString(@"-"));

			#line 44 "c:\devt\merit\belnenor\velsavik.pbl"
			if ((bool)(pos!=new PBInt(0)))
			{
				#line 45 "c:\devt\merit\belnenor\velsavik.pbl"
				// Left with pos-1 keeps the text before the dash and drops the dash itself.
				ls_cm = PBSystemFunctions.Left(ls_cm,pos-new PBInt(1));
				#line 46 "c:\devt\merit\belnenor\velsavik.pbl"
				if ((bool)PBSystemFunctions.IsNumber(ls_cm))
				{
					#line 47 "c:\devt\merit\belnenor\velsavik.pbl"
					lb_ret = new PBBoolean(true);
					#line 48 "c:\devt\merit\belnenor\velsavik.pbl"
					return lb_ret;
				}
			}
		}

		#line 51 "c:\devt\merit\belnenor\velsavik.pbl"
		// This test runs on the whole suffix. "10-12" gives "10", which passes.
		pos = PBSystemFunctions.Pos(ls_suffix,new PBString(@"-"));

		#line 52 "c:\devt\merit\belnenor\velsavik.pbl"
		if ((bool)(pos!=new PBInt(0)))
		{
			#line 53 "c:\devt\merit\belnenor\velsavik.pbl"
			ls_cm = PBSystemFunctions.Left(ls_suffix,pos-new PBInt(1));


			#line 54 "c:\devt\merit\belnenor\velsavik.pbl"
			if ((bool)PBSystemFunctions.IsNumber(ls_cm))
			{
				#line 55 "c:\devt\merit\belnenor\velsavik.pbl"
				lb_ret = new PBBoolean(true);
				#line 56 "c:\devt\merit\belnenor\velsavik.pbl"
				return lb_ret;
			}
		}

		#line 59 "c:\devt\merit\belnenor\velsavik.pbl"
		// For a non-numeric suffix, the last character is dropped. "12A" becomes "12", which
		// passes.
		if (!(bool)PBSystemFunctions.IsNumber(ls_suffix))
		{
			#line 61 "c:\devt\merit\belnenor\velsavik.pbl"
			ll_len = PBSystemFunctions.Len(ls_suffix);
			#line 62 "c:\devt\merit\belnenor\velsavik.pbl"
			ls_cm = PBSystemFunctions.Left(ls_suffix,ll_len-new PBInt(1));

			#line 63 "c:\devt\merit\belnenor\velsavik.pbl"
			if ((bool)PBSystemFunctions.IsNumber(ls_cm))
			{
				#line 64 "c:\devt\merit\belnenor\velsavik.pbl"
				lb_ret = new PBBoolean(true);
				#line 65 "c:\devt\merit\belnenor\velsavik.pbl"
				return lb_ret;
			}
		}

		#line 68 "c:\devt\merit\belnenor\velsavik.pbl"
		// A plain number such as "12" passes here. Anything left over returns the value set by the
		// keyword tests.
		if ((bool)PBSystemFunctions.IsNumber(ls_suffix))
		{
			#line 69 "c:\devt\merit\belnenor\velsavik.pbl"
			lb_ret = new PBBoolean(true);
		}

		#line 73 "c:\devt\merit\belnenor\velsavik.pbl"
		return lb_ret;
	}

	#endregion
}
