/*
 * Fills the dw_addr_list DataWindow with address rows for the name key in il_name_ctr, taking them
 * from one of two sources chosen by istr_cloud_enabled. When it is "Y", the rows come from the
 * prop_rating_dets array returned by invo_zenlebex and are copied in as they are. Otherwise a
 * cursor over proptransobj reads property-location and mailing addresses. Each fetched row is
 * normalised, filtered for repeats, older mailing dates and property numbers already listed, and
 * then appended. A second pass over every row whose prop_sys is "D" then fills in house_number,
 * and address_ctr where a property lookup succeeds.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Rows are only ever appended and the list is never cleared, so rows already in dw_addr_list
	/// also count in the property-number check and are revisited by the second pass.
	/// </summary>
	public virtual void of_get_pathway_addr_dets_talvovex()
	{
		PBLong ll_pathway_sqlcode = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBLong ll_pathway_rowno = PBLong.DefaultValue;
		PBLong ll_name_ctr = PBLong.DefaultValue;
		PBLong ll_property_id = PBLong.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_pathway_conf_ind = PBString.DefaultValue;
		PBString ls_pathway_conf_ind_tmp = PBString.DefaultValue;
		PBString ls_pathway_dummy_key = PBString.DefaultValue;
		PBString ls_prev_house_number = PBString.DefaultValue;
		PBString ls_prev_street_name = PBString.DefaultValue;
		PBString ls_prev_street_type = PBString.DefaultValue;
		PBString ls_prev_locality_name = PBString.DefaultValue;
		PBString ls_curr_address_type = PBString.DefaultValue;
		PBString ls_effective_date = PBString.DefaultValue;
		// Holds the newest mailing effective date seen so far, as the query's YYYYMMDD text, and
		// starts empty.
		PBString ls_max_effective_date = new PBString("");
		PBString ls_prev_effective_date = PBString.DefaultValue;
		PBString ls_po_detail = PBString.DefaultValue;
		PBString ls_prev_address_type = PBString.DefaultValue;
		PBString ls_house_no_full = PBString.DefaultValue;
		PBString ls_stripped_house_no = PBString.DefaultValue;
		// Keeps its value across fetched rows and changes only when a mailing-address row is
		// processed, so a non-mailing row inherits whatever the last mailing row set.
		PBBoolean lb_check_valid = new PBBoolean(false);


		c__prop_rating_list l_prop_rating_list_local;

		l_prop_rating_list_local = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));

		DB.DBCursor c_addrs_talvovex;

		if ((PBBoolean)((object)(istr_cloud_enabled == new PBString("Y"))))
		{
			if ((PBBoolean)((object)(PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))))
			{
				// When invo_zenlebex is not valid, the list stays as the new empty instance, so
				// no rows are added.
				l_prop_rating_list_local = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_prop_rating_address(il_name_ctr, istr_prop_type, istr_cloud_url, new PBString("svc_account"), istr_ra_data, istr_pt_data, istr_site));
			}

			// The guard is needed because the do-while below runs its body once before testing,
			// which on an empty array would index element 1.
			if ((PBBoolean)((object)(PBSystemFunctions.UpperBound(l_prop_rating_list_local.prop_rating_dets) > (PBLong)(new PBInt(0)))))
			{
				ll_row = (PBLong)(new PBInt(1));

				do
				{
					// InsertRow(0) appends after the last row and returns the new row number,
					// which every SetItem below targets.
					ll_rows = dw_addr_list.InsertRow((PBLong)(new PBInt(0)));

					dw_addr_list.SetItem(ll_rows, new PBString("house_number"), ((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).house_number);
					dw_addr_list.SetItem(ll_rows, new PBString("house_no_suffix"), ((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).house_suffix);
					dw_addr_list.SetItem(ll_rows, new PBString("street_name"), ((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).street_name);
					dw_addr_list.SetItem(ll_rows, new PBString("type_name"), ((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).street_type);
					dw_addr_list.SetItem(ll_rows, new PBString("locality_name"), ((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).locality_name);
					dw_addr_list.SetItem(ll_rows, new PBString("postcode"), ((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).postcode);
					dw_addr_list.SetItem(ll_rows, new PBString("property_no"), ((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).property_no);
					dw_addr_list.SetItem(ll_rows, new PBString("address_ctr"), (PBAny)((c__prop_rating_details)((PBArray)(l_prop_rating_list_local.prop_rating_dets))[ll_row]).address_ctr);
					dw_addr_list.SetItem(ll_rows, new PBString("prop_name"), istr_prop_sys_name);
					dw_addr_list.SetItem(ll_rows, new PBString("prop_sys"), istr_prop_type);
					// This branch writes address_id as the string "0", while the database branch
					// writes the number 0.
					dw_addr_list.SetItem(ll_rows, new PBString("address_id"), new PBString("0"));
					dw_addr_list.SetItem(ll_rows, new PBString("order_no"), (PBAny)(new PBInt(2)));
					ll_row = (ll_row + (PBLong)(new PBInt(1)));
				}
				while ((PBBoolean)((object)(ll_row <= PBSystemFunctions.UpperBound(l_prop_rating_list_local.prop_rating_dets))));
			}
		}
		else
		{
			// The two SELECTs are joined with UNION ALL, and il_name_ctr is bound into the WHERE
			// of each part. The first part returns property-location rows with a null effective
			// date. The second returns mailing rows whose effective date is built as YYYYMMDD
			// text. The final ORDER BY sorts the combined result newest first with nulls first, so
			// property rows come before mailing rows.
			c_addrs_talvovex = new DB.DBCursor("__DBVARPrefix_c1", new string[3] {@"   SELECT DISTINCT N.TPKCNAIDTY ""NameKey"",   'Property Location' AddressType,   xt.tfklpaprop ""PropertyId"",   CAST (a.strhousnum AS VARCHAR2 (10))   || CAST (a.STRHOUSSFX AS VARCHAR2 (10))""HouseNumber"",   null ""PODetail"",   INITCAP (ST.STREETNAME)""Street"",   INITCAP (paq.descr)""StreetType"",   INITCAP (sb.suburbname)""Suburb"",   pc.descr ""PCode"",   NULL EffectiveDate    FROM CNAROLE X    LEFT OUTER JOIN lpaprti xt ON XT.TFKLPATITL = X.TFKAPPL    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    LEFT OUTER JOIN lpaprop pr ON xt.tfklpaprop = pr.tpklpaprop AND pr.STATUS = 'C'    LEFT OUTER JOIN lpaadpr xad ON pr.tpklpaprop = xad.tfklpaprop AND xad.issystem = 'T'    LEFT OUTER JOIN lpaaddr a ON xad.tfklpaaddr = a.tpklpaaddr AND a.addrtype = 'P'    LEFT OUTER JOIN LPASTRT ST ON a.TFKLPASTRT = ST.TPKLPASTRT    LEFT OUTER JOIN CNACOMP SC ON ST.TFKCNACOMP = SC.TPKCNACOMP    INNER JOIN CNAQUAL paq ON sc.TFKCNAQUAL = paq.TPKCNAQUAL    LEFT OUTER JOIN lpasubr sb ON a.tfklpasubr = sb.tpklpasubr    LEFT OUTER JOIN lpasbpc sbp ON sb.tpklpasubr = sbp.tfklpasubr    LEFT OUTER JOIN CNACOMP PC ON SBP.TFKCNACOMP = PC.TPKCNACOMP    LEFT OUTER JOIN lpaward w ON pr.tfklpaward = w.tpklpaward    WHERE N.TPKCNAIDTY = ", @"    AND X.STATUS = 'C'    AND x.fkcnarolta = 'LPA'    AND x.fkcnaroltn = 0    UNION ALL    SELECT DISTINCT N.tpkcnaidty ""NameKey"",   'Mailing Address' AddressTYpe,   NULL ""PropertyId"",   ad.houseid ""HouseNumber"",   AD.PREFIX2ADR ""PODetail"",   INITCAP (AD.COMPONENT1 || ' ' || AQ.DESCR)""Street"",   INITCAP (AQ.DESCR)""StreetType"",   INITCAP (AD.COMPONENT2)""Suburb"",   ad.component5 ""PCode"",   TO_CHAR (XA.DATEEFFECT,'YYYY')   || TO_CHAR (XA.DATEEFFECT,'MM')   || TO_CHAR (XA.DATEEFFECT,'DD')AS EFFECTIVEDATE    FROM CNAROLE X    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    INNER JOIN cnaaddr ad ON xa.tfkcnaaddr = ad.tpkcnaaddr    INNER JOIN CNAADRL AL ON AD.TPKCNAADDR = AL.TFKCNAADDR    LEFT OUTER JOIN CNACOMP AC ON AL.TFKCNACOMP = AC.TPKCNACOMP AND AC.TFKCNACMPT = 7    LEFT OUTER JOIN CNAQUAL AQ ON AC.TFKCNAQUAL = AQ.TPKCNAQUAL    WHERE N.tpkcnaidty = ", @"    AND X.STATUS = 'C'    AND    (   AD.PREFIX2ADR    || AQ.DESCR   )   IS NOT NULL    ORDER BY EFFECTIVEDATE DESC NULLS FIRST    " }, new IPBValue[2] { (IPBValue)(object)il_name_ctr, (IPBValue)(object)il_name_ctr }, proptransobj);

			PBSQL.Open(PBSession.CurrentSession.rtthis, c_addrs_talvovex);

			// Seeding the code with 0 lets the loop run its first fetch.
			ll_pathway_sqlcode = (PBLong)(new PBInt(0));

			while ((PBBoolean)((object)(ll_pathway_sqlcode == (PBLong)(new PBInt(0)))))
			{
				IPBValue[] lv_fetch_vars = new IPBValue[10] { (IPBValue)(object)ll_name_ctr, (IPBValue)(object)ls_curr_address_type, (IPBValue)(object)ll_property_id, (IPBValue)(object)ls_house_number, (IPBValue)(object)ls_po_detail, (IPBValue)(object)ls_street_name, (IPBValue)(object)ls_street_type, (IPBValue)(object)ls_locality_name, (IPBValue)(object)ls_postcode, (IPBValue)(object)ls_effective_date };

				// The ten output values map to the select-list columns in order: NameKey,
				// AddressType, PropertyId, HouseNumber, PODetail, Street, StreetType, Suburb,
				// PCode and EffectiveDate.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_addrs_talvovex, new DB.DBStatement(new DB.DBOutputVarInfo[10] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[10] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_fetch_vars);

				ll_name_ctr = (PBLong)(object)lv_fetch_vars[0];
				ls_curr_address_type = (PBString)(object)lv_fetch_vars[1];
				ll_property_id = (PBLong)(object)lv_fetch_vars[2];
				ls_house_number = (PBString)(object)lv_fetch_vars[3];
				ls_po_detail = (PBString)(object)lv_fetch_vars[4];
				ls_street_name = (PBString)(object)lv_fetch_vars[5];
				ls_street_type = (PBString)(object)lv_fetch_vars[6];
				ls_locality_name = (PBString)(object)lv_fetch_vars[7];
				ls_postcode = (PBString)(object)lv_fetch_vars[8];
				ls_effective_date = (PBString)(object)lv_fetch_vars[9];

				// A nonzero SQLCode, for end of data or an error, skips the body below and then
				// ends the loop, so the failing fetch never adds a row.
				ll_pathway_sqlcode = proptransobj.SQLCode;

				// Each continue inside this block goes back to the loop test with SQLCode still 0,
				// so the next row is fetched.
				if ((PBBoolean)((object)(ll_pathway_sqlcode == (PBLong)(new PBInt(0)))))
				{
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_pathway_conf_ind_tmp))))
					{
						ls_pathway_conf_ind_tmp = new PBString("");
					}
					// Null columns become empty strings so that the equality checks and
					// concatenations below work on text rather than on null.
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_house_number))))
					{
						ls_house_number = new PBString("");
					}
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_street_name))))
					{
						ls_street_name = new PBString("");
					}
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_street_type))))
					{
						ls_street_type = new PBString("");
					}
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_locality_name))))
					{
						ls_locality_name = new PBString("");
					}
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_postcode))))
					{
						ls_postcode = new PBString("");
					}
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_po_detail))))
					{
						ls_po_detail = new PBString("");
					}
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_curr_address_type))))
					{
						ls_curr_address_type = new PBString("");
					}
					// A null PropertyId, which every mailing row has, gives a null string here,
					// and that null is turned into an empty property number just below.
					ls_property_no = PBSystemFunctions.String(ll_property_id);

					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_property_no))))
					{
						ls_property_no = new PBString("");
					}

					ls_street_name = PBSystemFunctions.Trim(ls_street_name);
					ls_street_type = PBSystemFunctions.Trim(ls_street_type);
					ls_locality_name = PBSystemFunctions.Trim(ls_locality_name);
					// The mailing Street column is built in SQL as component plus a space plus the
					// street type, so the type text is removed from the name. For example, "Main
					// Street" with type "Street" loses its "Street" part. Pos is case-sensitive,
					// and both values come from INITCAP.
					if ((PBSystemFunctions.Pos(ls_street_name, ls_street_type) > (PBLong)(new PBInt(0))))
					{
						ls_street_name = c__f_global_replace.f_global_replace(ls_street_name, ls_street_type, new PBString(""));
					}

					ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
					// The upper-cased street type is passed through f_rs_get_str_type, and its
					// result is then word-capped.
					ls_street_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_street_type));
					ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
					ls_locality_name = PBSystemFunctions.WordCap(ls_locality_name);
					ls_curr_address_type = PBSystemFunctions.Trim(ls_curr_address_type);
					// A row with no property number is skipped when its house number, street,
					// type, locality and address type all equal those of the last kept row. This
					// collapses the repeats that the joins can produce.
					if ((PBBoolean)((object)(PBSystemFunctions.IsNull(ls_property_no) | ls_property_no == new PBString(""))))
					{
						if ((PBBoolean)((object)(ls_prev_house_number == ls_house_number & ls_prev_street_name == ls_street_name & ls_prev_street_type == ls_street_type & ls_prev_locality_name == ls_locality_name & ls_prev_address_type == ls_curr_address_type)))
						{
							continue;
						}
					}

					// Rows arrive newest first, so the first mailing date records the maximum.
					// Each later date is compared with it. For example, with dates 20230105,
					// 20230105 and 20190301, once 20230105 is the maximum the second row equals it
					// and is kept with lb_check_valid true. The third is lower, so it is skipped.
					if ((PBBoolean)((object)(PBSystemFunctions.Upper(ls_curr_address_type) == new PBString("MAILING ADDRESS"))))
					{
						if ((PBBoolean)((object)(PBSystemFunctions.Long(ls_effective_date) > PBSystemFunctions.Long(ls_prev_effective_date))))
						{
							ls_max_effective_date = ls_effective_date;
						}
						ls_prev_effective_date = ls_effective_date;
						if ((PBBoolean)((object)(PBSystemFunctions.Long(ls_effective_date) < PBSystemFunctions.Long(ls_max_effective_date))))
						{
							lb_check_valid = new PBBoolean(false);

							continue;
						}
						else
						{
							lb_check_valid = new PBBoolean(true);
						}
					}

					// The previous-row values are updated only for rows that passed the checks
					// above, so the repeat test compares against the last kept row.
					ls_prev_house_number = ls_house_number;
					ls_prev_street_name = ls_street_name;
					ls_prev_street_type = ls_street_type;
					ls_prev_locality_name = ls_locality_name;
					ls_prev_address_type = ls_curr_address_type;


					// A property number that already appears anywhere in dw_addr_list makes this
					// row be skipped, so each property is listed once.
					if ((PBBoolean)((object)(ls_property_no != new PBString(""))))
					{
						ll_pathway_rowno = dw_addr_list.Find(new PBString("property_no='") + ls_property_no + new PBString("'"), (PBLong)(new PBInt(1)), dw_addr_list.RowCount());

						if ((PBBoolean)((object)(ll_pathway_rowno > (PBLong)(new PBInt(0)))))
						{
							continue;
						}
					}

					// The raw house number is kept for house_no_suffix. When it is not numeric,
					// for example "12A", the result of of_strip_house_no replaces it in
					// house_number only if that result is numeric; otherwise the raw text stays.
					ls_house_no_full = ls_house_number;
					if ((PBBoolean)((object)(!PBSystemFunctions.IsNumber(ls_house_number))))
					{
						ls_stripped_house_no = this.of_strip_house_no(ls_house_number);
						if ((PBBoolean)((object)(PBSystemFunctions.IsNumber(ls_stripped_house_no))))
						{
							ls_house_number = ls_stripped_house_no;
						}
					}

					// Each kept row is written to a new row inserted after the current last row.
					ll_row = dw_addr_list.InsertRow((PBLong)(new PBInt(0)));
					dw_addr_list.Object[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_house_number);
					dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_house_no_full);
					dw_addr_list.Object[new PBString("street_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_street_name);
					dw_addr_list.Object[new PBString("type_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_street_type);
					dw_addr_list.Object[new PBString("locality_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_locality_name);
					dw_addr_list.Object[new PBString("postcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_postcode);
					dw_addr_list.Object[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_property_no);
					dw_addr_list.Object[new PBString("address_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(new PBInt(0));
					dw_addr_list.Object[new PBString("conf_ind"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_pathway_conf_ind);

					// Rows reached while lb_check_valid is true are marked "DA", and all others
					// are marked "D". Only the "D" rows are revisited by the second pass.
					if ((PBBoolean)((object)(lb_check_valid == new PBBoolean(true))))
					{
						dw_addr_list.Object[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(new PBString("DA"));
						dw_addr_list.Object[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(istr_prop_sys_name);
						// A mailing row with no house number shows its PO detail in
						// house_no_suffix instead of the full house number written above.
						if ((PBBoolean)((object)(ls_house_number == new PBString(""))))
						{
							if ((PBBoolean)((object)(ls_po_detail != new PBString(""))))
							{
								dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_po_detail);
							}
						}
					}
					else
					{
						dw_addr_list.Object[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(new PBString("D"));
						dw_addr_list.Object[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(istr_prop_sys_name);
					}

					dw_addr_list.Object[new PBString("order_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(new PBInt(2));
				}
			}

			// The cursor is closed only after the fetch loop has ended, whether that came from end
			// of data or from an error.
			PBSQL.Close(PBSession.CurrentSession.rtthis, c_addrs_talvovex);

			// The second pass walks every row in dw_addr_list, including rows that were there
			// before this call. RowCount is re-read on each test.
			ll_row = (PBLong)(new PBInt(1));

			while ((PBBoolean)((object)(ll_row <= dw_addr_list.RowCount())))
			{
				// Only rows marked "D" are reworked. Rows marked "DA", and the rows added by the
				// cloud branch, are left as written.
				if ((PBBoolean)((object)((PBString)dw_addr_list.Object[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row }), PBBoolean.True] == new PBString("D"))))
				{
					ls_property_no = (PBString)dw_addr_list.Object[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row }), PBBoolean.True];

					// Rows with a property number get their house number and address key from the
					// database. Rows without one derive the house number from their stored
					// house_no_suffix text instead.
					if ((PBBoolean)((object)(ls_property_no != new PBString(""))))
					{
						IPBValue[] lv_select_vars = new IPBValue[3] { (IPBValue)(object)ls_house_number, (IPBValue)(object)ls_house_suffix, (IPBValue)(object)ls_pathway_dummy_key };

						// The three selected columns map in order to house number, house suffix
						// and the address key, which are read into the locals just below.
						PBSQL.Select(PBSession.CurrentSession.rtthis, new DB.DBStatement(new DB.DBStatement(new string[2] {@"select a.STRHOUSNUM,a.STRHOUSSFX,a.TPKLPAADDR     from LPAPROP p    inner join LPAADPR pa ON p.tpklpaprop = pa.tfklpaprop    inner join LPAADDR a ON pa.tfklpaaddr = a.TPKLPAADDR    WHERE tpklpaprop = ", " "}, new IPBValue[1] { (IPBValue)(object)ls_property_no }), new DB.DBOutputVarInfo[3] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }), new IPBValue[1] { (IPBValue)(object)ls_property_no }, lv_select_vars, new PBDataType[3] { PBDataType.String, PBDataType.String, PBDataType.String }, proptransobj);

						ls_house_number = (PBString)(object)lv_select_vars[0];
						ls_house_suffix = (PBString)(object)lv_select_vars[1];
						ls_pathway_dummy_key = (PBString)(object)lv_select_vars[2];

						// Values are written only when the select reports SQLCode 0, so a failed
						// or empty lookup leaves the row's house number and address_ctr as they
						// were.
						if ((PBBoolean)((object)(proptransobj.SQLCode == (PBLong)(new PBInt(0)))))
						{
							// The address key is selected as text and converted with Long before
							// it is stored in address_ctr.
							dw_addr_list.Object[new PBString("address_ctr"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(PBSystemFunctions.Long(ls_pathway_dummy_key));
							dw_addr_list.Object[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_house_number);
						}
					}
					else
					{
						// The text read here is the full house number, or the PO detail, that the
						// fetch loop wrote into house_no_suffix. of_get_house_no derives
						// house_number from it.
						ls_house_suffix = (PBString)dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row }), PBBoolean.True];
						ls_house_number = this.of_get_house_no(ls_house_suffix);
						dw_addr_list.Object[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[1] { ll_row })] = (PBAny)(ls_house_number);
					}
				}

				ll_row = (ll_row + (PBLong)(new PBInt(1)));
			}
		}
	}
}
