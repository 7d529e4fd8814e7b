/*
 * Fills the dw_addr_list DataWindow with address rows for the name identified by il_name_ctr. When
 * istr_cloud_enabled is "Y", the rows come from the invo_zenlebex service and the method returns
 * without touching the database. Otherwise a cursor on proptransobj reads every property currently
 * linked to the client, and one row is added per property. A singleton select then adds one more
 * row for the client's own mailing address. Both database paths shape the house number the same
 * way, word-capitalise names and tag each row with prop_sys "L" and order_no 2.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

	public partial class c__nvo_name_search : PBNonVisualObject
	{

		[PBFunctionAttribute("of_get_lynx_addr_dets", PBModifier.Public, PBFunctionType.Function)]
		public virtual void of_get_lynx_addr_dets()
		{
			// Row index reused by all three paths: the cloud path gets it from InsertRow, the
			// database paths compute it from RowCount.
			PBLong ii_row_to_insert_add = PBLong.DefaultValue;
			PBLong ll_sqlcode = PBLong.DefaultValue;
			PBLong ll_count = PBLong.DefaultValue;
			PBUnboundedLongArray ll_sqlcodes = new PBUnboundedLongArray();
			PBLong li_ctr = PBLong.DefaultValue;
			PBString ls_property_no = PBString.DefaultValue;
			PBString ls_mail_type = PBString.DefaultValue;
			PBString ls_bag_box_no = PBString.DefaultValue;
			PBString ls_street_no_from = PBString.DefaultValue;
			PBString ls_street_no_to = PBString.DefaultValue;
			PBString ls_street_name = PBString.DefaultValue;
			PBString ls_street_type = PBString.DefaultValue;
			PBString ls_locality_name = PBString.DefaultValue;
			PBString ls_postcode = PBString.DefaultValue;
			PBString ls_mailing_prefix = PBString.DefaultValue;
			PBString ls_unit_no = PBString.DefaultValue;
			PBString ls_mailing = PBString.DefaultValue;
			// Nothing in this method assigns ls_conf_ind, so the conf_ind column of every
			// database-built row receives this initial value.
			PBString ls_conf_ind = PBString.DefaultValue;
			// Created fresh on each call, so with no valid service object the list below still
			// holds this new instance's prop_rating_dets.
			c__prop_rating_list istr_prop_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
			DBCursor cst_ad_0008 = null;
			// Only the exact string "Y" selects the cloud path; any other value falls through to
			// the two database queries.
			if (istr_cloud_enabled == new PBString("Y"))
			{
				if (PBSystemFunctions.IsValid(this.invo_zenlebex) == new PBBoolean(true))
				{
					// PBClone gives the method its own copy of the structure the service returns,
					// so the loop below reads a snapshot and not the service's instance.
					istr_prop_list = PBSystemFunctions.PBClone(this.invo_zenlebex.uf_get_prop_rating_address(il_name_ctr, istr_prop_type, istr_cloud_url, new PBString("merit_user"), istr_ra_data, istr_pt_data, istr_site));
				}
				// An empty result adds no rows, but control still reaches the return below, so
				// cloud mode never falls back to the database.
				if (PBSystemFunctions.UpperBound((PBAny)istr_prop_list.prop_rating_dets) > (PBLong)new PBInt(0))
				{
					for (li_ctr = (PBLong)new PBInt(1); li_ctr <= PBSystemFunctions.UpperBound((PBAny)istr_prop_list.prop_rating_dets); li_ctr += (PBLong)new PBInt(1))
					{
						// InsertRow(0) appends at the end, so service rows follow any rows already
						// in the list, in the order the service returned them.
						ii_row_to_insert_add = dw_addr_list.InsertRow((PBLong)new PBInt(0));
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("house_number"), ((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).house_number);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("house_no_suffix"), ((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).house_suffix);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("street_name"), ((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).street_name);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("type_name"), ((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).street_type);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("locality_name"), ((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).locality_name);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("postcode"), ((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).postcode);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("property_no"), ((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).property_no);
						// Unlike the database paths, the cloud rows keep the address_ctr supplied
						// by the service, and prop_sys comes from istr_prop_type instead of the
						// fixed "L".
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("address_ctr"), (PBAny)((c__prop_rating_details)((PBArray)istr_prop_list.prop_rating_dets)[li_ctr]).address_ctr);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("prop_name"), istr_prop_sys_name);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("prop_sys"), istr_prop_type);
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("address_id"), new PBString("0"));
						dw_addr_list.SetItem(ii_row_to_insert_add, new PBString("order_no"), (PBAny)new PBInt(2));
					}
				}
				// Ends the method here in cloud mode, skipping the property cursor and the client
				// address select.
				return;
			}
			// The cursor is parameterised by il_name_ctr and bound to proptransobj. It returns
			// distinct current links only (pc.ended is null), sorted by street name, type,
			// locality and property, which is the order the rows are appended.
			cst_ad_0008 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select distinct p.property,p.unitno,p.streetnofrom,p.streetnoto,s.Name,t.Type,l.locality,l.postcode    from propertys p,streets s,localities l,streettype t,propertyclient pc    where p.streetid = s.id and    s.type = t.id and    s.locality = l.id and    pc.client = ", " and    pc.property = p.property and    pc.ended is null    order by s.name,t.type,l.locality,p.property    "}, new IPBValue[]{il_name_ctr}, proptransobj);
			if (cst_ad_0008 == null)
			{
				cst_ad_0008 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select distinct p.property,p.unitno,p.streetnofrom,p.streetnoto,s.Name,t.Type,l.locality,l.postcode    from propertys p,streets s,localities l,streettype t,propertyclient pc    where p.streetid = s.id and    s.type = t.id and    s.locality = l.id and    pc.client = ", " and    pc.property = p.property and    pc.ended is null    order by s.name,t.type,l.locality,p.property    "}, new IPBValue[]{il_name_ctr}, proptransobj);
			}
			// The cursor must be open before the fetch loop and is closed after it ends.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cst_ad_0008);
			ll_count = (PBLong)new PBInt(0);
			// Loops while the last fetch succeeded: SQLCode 0 means a row was read, 100 means no
			// more rows and -1 an error, and either of those ends the loop.
			while (ll_count == (PBLong)new PBInt(0))
			{
				// The array is rebuilt each pass from the current variables; Fetch writes into it
				// and the values are copied back one by one, in the column order of the select
				// list.
				IPBValue[] lv_fetch_values = new IPBValue[]{ls_property_no, ls_unit_no, ls_street_no_from, ls_street_no_to, ls_street_name, ls_street_type, ls_locality_name, ls_postcode};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cst_ad_0008, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_fetch_values);
				ls_property_no = (PBString)lv_fetch_values[0];
				ls_unit_no = (PBString)lv_fetch_values[1];
				ls_street_no_from = (PBString)lv_fetch_values[2];
				ls_street_no_to = (PBString)lv_fetch_values[3];
				ls_street_name = (PBString)lv_fetch_values[4];
				ls_street_type = (PBString)lv_fetch_values[5];
				ls_locality_name = (PBString)lv_fetch_values[6];
				ls_postcode = (PBString)lv_fetch_values[7];
				// Reading SQLCode straight after the fetch both drives the loop and guards the row
				// build below, so a failed or final fetch never adds a row.
				ll_count = proptransobj.SQLCode;
				if (ll_count == (PBLong)new PBInt(0))
				{
					ls_mailing = new PBString("");
					ls_mailing_prefix = new PBString("");
					// Null columns are blanked first because in PowerBuilder a null in a
					// concatenation makes the whole result null, and the comparisons with "" below
					// would not match a null.
					if (PBSystemFunctions.IsNull(ls_unit_no))
					{
						ls_unit_no = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_street_no_from))
					{
						ls_street_no_from = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_street_no_to))
					{
						ls_street_no_to = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_street_name))
					{
						ls_street_name = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_street_type))
					{
						ls_street_type = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_locality_name))
					{
						ls_locality_name = new PBString("");
					}
					if (PBSystemFunctions.IsNull(ls_postcode))
					{
						ls_postcode = new PBString("");
					}
					// The house number falls back from "from" to "to". Example: from "" and to
					// "12" gives ls_mailing "12"; both empty gives "".
					if (ls_street_no_from == new PBString(""))
					{
						if (ls_street_no_to != new PBString(""))
						{
							ls_mailing = ls_street_no_to;
						}
						else
						{
							ls_mailing = new PBString("");
						}
					}
					else
					{
						ls_mailing = ls_street_no_from;
					}
					// Example: unit "3" with ls_mailing "12" gives the prefix "3/12"; with no unit
					// the prefix is just "12".
					if (ls_unit_no != new PBString(""))
					{
						ls_mailing_prefix = ls_unit_no + new PBString("/") + ls_mailing;
					}
					else
					{
						ls_mailing_prefix = ls_mailing;
					}
					// The dash range is added only when "to" differs from the number already used.
					// Example: from "5", to "9" gives "5-9", but from "" and to "12" stays "12"
					// and not "12-12".
					if (ls_street_no_to != new PBString("") & ls_street_no_to != ls_mailing)
					{
						ls_mailing_prefix = ls_mailing_prefix + new PBString("-") + ls_street_no_to;
					}
					// WordCap capitalises each word, so a stored "SMITH" becomes "Smith".
					ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
					// The type is passed upper-cased to f_rs_get_str_type, and the function's
					// result, not the raw column, is what gets word-capitalised and stored.
					ls_street_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_street_type));
					ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
					ls_locality_name = PBSystemFunctions.WordCap(ls_locality_name);
					// The target row is one past the current row count, instead of coming from
					// InsertRow as in the cloud path; each value is then set through the Object
					// property by column name.
					ii_row_to_insert_add = dw_addr_list.RowCount() + (PBLong)new PBInt(1);
					((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_mailing;
					((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_mailing_prefix;
					((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_street_name;
					((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_street_type;
					((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_locality_name;
					((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_postcode;
					((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_property_no;
					((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBInt(0);
					((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBInt(0);
					((PBExtObject)dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_conf_ind;
					((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBString("L");
					((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = istr_prop_sys_name;
					((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBInt(2);
				}
			}
			// Closed only after the loop has ended on a non-zero SQLCode.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cst_ad_0008);
			// The variables are reused from the cursor loop; the select overwrites all nine, so
			// values from the last fetched property do not carry into the client address.
			IPBValue[] lv_select_values = new IPBValue[]{ls_mail_type, ls_bag_box_no, ls_unit_no, ls_street_no_from, ls_street_no_to, ls_street_name, ls_street_type, ls_locality_name, ls_postcode};
			// The inner joins to mailtype and streettype mean a client with no matching mail type
			// or street type row returns nothing, and no client address row is added.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select m.abbrev,c.bagboxno,c.unitno,c.streetnofrom,c.streetnoto,c.streetname,t.type,c.locality,c.postcode     from clients c,mailtype m,streettype t    where c.mailingtype = m.id and    c.streettype = t.id and    c.client = ", "    "}, new IPBValue[]{il_name_ctr}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{il_name_ctr}, lv_select_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
			ls_mail_type = (PBString)lv_select_values[0];
			ls_bag_box_no = (PBString)lv_select_values[1];
			ls_unit_no = (PBString)lv_select_values[2];
			ls_street_no_from = (PBString)lv_select_values[3];
			ls_street_no_to = (PBString)lv_select_values[4];
			ls_street_name = (PBString)lv_select_values[5];
			ls_street_type = (PBString)lv_select_values[6];
			ls_locality_name = (PBString)lv_select_values[7];
			ls_postcode = (PBString)lv_select_values[8];
			// SQLCode after the singleton select: 0 adds the client's address row; any other code
			// adds nothing and the method simply ends.
			ll_count = proptransobj.SQLCode;
			if (ll_count == (PBLong)new PBInt(0))
			{
				// ls_mailing holds the street number for the house_number column; the whole built
				// number goes into house_no_suffix.
				ls_mailing = new PBString("");
				ls_mailing_prefix = new PBString("");
				// Same null blanking as in the cursor loop, here also covering the mail type and
				// bag/box number used to build postal-box addresses.
				if (PBSystemFunctions.IsNull(ls_mail_type))
				{
					ls_mail_type = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_bag_box_no))
				{
					ls_bag_box_no = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_unit_no))
				{
					ls_unit_no = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_street_no_from))
				{
					ls_street_no_from = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_street_no_to))
				{
					ls_street_no_to = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_street_name))
				{
					ls_street_name = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_street_type))
				{
					ls_street_type = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_locality_name))
				{
					ls_locality_name = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_postcode))
				{
					ls_postcode = new PBString("");
				}
				// Without a street-from number, the unit and "to" values are ignored entirely,
				// unlike the property rows where "to" alone can serve as the number.
				if (ls_street_no_from == new PBString(""))
				{
					// A postal-box address needs both parts. Example: mail type "PO" and box "45"
					// give the prefix "PO 45" with an empty house number; if either part is empty,
					// both strings stay empty.
					if (ls_mail_type != new PBString("") & ls_bag_box_no != new PBString(""))
					{
						ls_mailing_prefix = ls_mail_type + new PBString(" ") + ls_bag_box_no;
						ls_mailing = new PBString("");
					}
					else
					{
						ls_mailing_prefix = new PBString("");
					}
				}
				else
				{
					// With a street number, the unit is joined with a slash. Example: unit "2",
					// from "7" gives "2/7"; with no unit it is "7". A "to" value is then appended
					// after a dash. Example: "2/7" with to "9" gives "2/7-9".
					ls_mailing = ls_street_no_from;
					if (ls_unit_no != new PBString(""))
					{
						ls_mailing_prefix = ls_unit_no + new PBString("/") + ls_street_no_from;
					}
					else
					{
						ls_mailing_prefix = ls_street_no_from;
					}
					if (ls_street_no_to != new PBString(""))
					{
						ls_mailing_prefix = ls_mailing_prefix + new PBString("-") + ls_street_no_to;
					}
				}
				ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
				ls_street_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_street_type));
				ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
				ls_locality_name = PBSystemFunctions.WordCap(ls_locality_name);
				// Appended after all the property rows, so the client's own address comes last
				// among the rows this method adds.
				ii_row_to_insert_add = dw_addr_list.RowCount() + (PBLong)new PBInt(1);
				((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_mailing;
				((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_mailing_prefix;
				((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_street_name;
				((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_street_type;
				((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_locality_name;
				((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_postcode;
				((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBString("");
				((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBInt(0);
				((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = il_name_ctr;
				((PBExtObject)dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = ls_conf_ind;
				((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBString("L");
				((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = istr_prop_sys_name;
				((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ii_row_to_insert_add})] = new PBInt(2);
				((PBArray)ll_sqlcodes)[ll_sqlcodes.Extend((int)ii_row_to_insert_add)] = ll_sqlcode;
				// Returns right after the one client row is added; when the select fails, the
				// method ends at its close with no row added.
				return;
			}
		}
	}
