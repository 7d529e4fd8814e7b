/*
 * Fills the address list DataWindow dw_addr_list with the property addresses linked to the name in
 * il_name_ctr, adding one row per address. When istr_cloud_enabled is "Y", the details come from
 * invo_zenlebex.uf_get_prop_rating_address and are copied across field by field. Otherwise a union
 * query over the property tables runs as a cursor on proptransobj. Each fetched row is
 * null-cleaned, filtered by status and reformatted with of_divide_parts and f_rs_get_str_type
 * before it is written. Rows from either source get order_no 2 and prop_name from
 * istr_prop_sys_name. Rows already in the list stay, and new rows go after them.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// The method takes no arguments and returns nothing. It reads instance state (il_name_ctr,
	/// istr_cloud_enabled, istr_prop_type, istr_prop_sys_name and the cloud settings), and its only
	/// output is the rows it adds to dw_addr_list.
	/// </summary>
	[PBFunction("of_get_pathway_addr_dets", PBModifier.None, PBFunctionType.Function)]
	public virtual void of_get_pathway_addr_dets()
	{
		// Holds proptransobj.SQLCode after each fetch. Any non-zero value ends the fetch loop.
		PBLong sqlCode = PBLong.DefaultValue;
		// Row number returned by InsertRow(0). It is reused for every column written to that new
		// row.
		PBLong row = PBLong.DefaultValue;
		// One-based position in prop_rating_dets, used only by the cloud branch.
		PBLong idx = PBLong.DefaultValue;
		// Fetched column values for the database branch. Some of them (street, suburb,
		// houseSuffix, streetType) are overwritten with their formatted forms before being written
		// out.
		PBString propertyId = PBString.DefaultValue;
		PBString house = PBString.DefaultValue;
		PBString houseSuffix = PBString.DefaultValue;
		PBString streetFull = PBString.DefaultValue;
		PBString suburb = PBString.DefaultValue;
		PBString street = PBString.DefaultValue;
		PBString streetType = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		// Written into conf_ind for every database row. Nothing in this method assigns it, so each
		// row gets its default value.
		PBString confInd = PBString.DefaultValue;
		PBString status = PBString.DefaultValue;
		PBString unit = PBString.DefaultValue;
		PBString propertyKey = PBString.DefaultValue;
		// Created before the branch so that the UpperBound check below always has an object to
		// read. If invo_zenlebex is not valid, the loop reads prop_rating_dets of this fresh
		// instance instead of a service result.
		c__prop_rating_list ratingList = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
		// Used only in the database branch, where it is opened, fetched from and closed.
		DBCursor cursor = null;
		if (istr_cloud_enabled == new PBString("Y"))
		{
			// The service is called only when the object reference is valid. Otherwise ratingList
			// keeps the instance created above.
			if (PBSystemFunctions.IsValid((PBPowerObject)(object)invo_zenlebex) == new PBBoolean(true))
			{
				// Passes the name counter, property type, cloud URL, a fixed user string and the
				// ra, pt and site settings. The returned list is cloned before it is stored in
				// ratingList.
				ratingList = (c__prop_rating_list)PBSystemFunctions.PBClone((PBPowerObject)(object)invo_zenlebex.uf_get_prop_rating_address(il_name_ctr, istr_prop_type, istr_cloud_url, new PBString("merit_user"), istr_ra_data, istr_pt_data, istr_site));
			}
			// An empty result skips the copy loop, so no rows are added in the cloud case.
			if (PBSystemFunctions.UpperBound((PBAny)(PBArray)(object)ratingList.prop_rating_dets) > new PBInt(0))
			{
				idx = new PBInt(1);
				// Arrays are one-based and the bound is re-read on each pass. For three entries,
				// idx takes 1, 2 and 3, and three rows are appended in array order.
				while (idx <= PBSystemFunctions.UpperBound((PBAny)(PBArray)(object)ratingList.prop_rating_dets))
				{
					row = dw_addr_list.InsertRow(new PBInt(0));
					// Each column is copied directly from the entry at idx. Unlike the database
					// branch, nothing is null-replaced, recased or split here.
					dw_addr_list.SetItem(row, new PBString("house_number"), ((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).house_number);
					dw_addr_list.SetItem(row, new PBString("house_no_suffix"), ((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).house_suffix);
					dw_addr_list.SetItem(row, new PBString("street_name"), ((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).street_name);
					dw_addr_list.SetItem(row, new PBString("type_name"), ((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).street_type);
					dw_addr_list.SetItem(row, new PBString("locality_name"), ((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).locality_name);
					dw_addr_list.SetItem(row, new PBString("postcode"), ((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).postcode);
					dw_addr_list.SetItem(row, new PBString("property_no"), ((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).property_no);
					// address_ctr is passed through PBAny so that SetItem accepts the value in its
					// original type.
					dw_addr_list.SetItem(row, new PBString("address_ctr"), (PBAny)(object)((c__prop_rating_details)(object)((PBArray)(object)ratingList.prop_rating_dets)[idx]).address_ctr);
					// Cloud rows take prop_sys from istr_prop_type, where database rows use the
					// fixed "B". address_id is written as the text "0" here, but as the number 0
					// in the database branch.
					dw_addr_list.SetItem(row, new PBString("prop_name"), istr_prop_sys_name);
					dw_addr_list.SetItem(row, new PBString("prop_sys"), istr_prop_type);
					dw_addr_list.SetItem(row, new PBString("address_id"), new PBString("0"));
					dw_addr_list.SetItem(row, new PBString("order_no"), (PBAny)(object)new PBInt(2));
					idx += new PBLong(1L);
				}
			}
		}
		else
		{
			// The same cursor name is used for the retry build below.
			string cursorName = "__DBVARPrefix_c1";
			// The four SELECTs each end with "Name_Key = ", and the four bound values are placed
			// after parts one to four in turn. Part five then appends the ORDER BY. The UNION
			// merges the LPA, LRA role 0, LRA role 3 and LAP links and drops duplicate property
			// rows. Results come back sorted by street, suburb and TPKLPAPROP.
			string[] sqlParts = new string[5]
			{
				"   SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role in (0,1,6)and    Infodbo.Names_Applications.Application in ('LPA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.property.TPKLPAPROP and    Infodbo.Names.Name_Key = ",
				"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM infodbo.Names,infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 0 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.rate_assessment.TFKLRAASSM and    infodbo.property.TPKLPAPROP = Infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ",
				"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment,infodbo.rate_beneficiary_facts    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 3 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = infodbo.rate_beneficiary_facts.TFKLRABENF and    infodbo.rate_assessment.assessment_key = infodbo.rate_beneficiary_facts.assessment_key and    infodbo.property.TPKLPAPROP = infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ",
				"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.application_facts,infodbo.application_Locations    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.Application in ('LAP')and    Infodbo.Names_Applications.TFKAPPL = infodbo.application_facts.TPKLAPAPPL and    Infodbo.application_Locations.application_facts_key = infodbo.application_facts.application_facts_key and    Infodbo.property.property_key = infodbo.application_Locations.property_key and    Infodbo.Names.Name_Key = ",
				"    order by infodbo.property.street,infodbo.property.suburb,infodbo.property.TPKLPAPROP    "
			};
			// One copy of il_name_ctr for each "Name_Key = " slot. The count must stay equal to
			// the number of SQL parts minus one.
			IPBValue[] values = new IPBValue[4]
			{
				(IPBValue)(object)il_name_ctr,
				(IPBValue)(object)il_name_ctr,
				(IPBValue)(object)il_name_ctr,
				(IPBValue)(object)il_name_ctr
			};
			// The cursor is bound to proptransobj, so SQLCode is read from that transaction after
			// each fetch.
			cursor = new DBCursor(cursorName, sqlParts, values, proptransobj);
			// If the reference is null, a second cursor is built with the same name, SQL and
			// bindings before opening.
			if (cursor == null)
			{
				string retryCursorName = "__DBVARPrefix_c1";
				string[] retrySqlParts = new string[5]
				{
					"   SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role in (0,1,6)and    Infodbo.Names_Applications.Application in ('LPA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.property.TPKLPAPROP and    Infodbo.Names.Name_Key = ",
					"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM infodbo.Names,infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 0 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.rate_assessment.TFKLRAASSM and    infodbo.property.TPKLPAPROP = Infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ",
					"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment,infodbo.rate_beneficiary_facts    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 3 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = infodbo.rate_beneficiary_facts.TFKLRABENF and    infodbo.rate_assessment.assessment_key = infodbo.rate_beneficiary_facts.assessment_key and    infodbo.property.TPKLPAPROP = infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ",
					"    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.application_facts,infodbo.application_Locations    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.Application in ('LAP')and    Infodbo.Names_Applications.TFKAPPL = infodbo.application_facts.TPKLAPAPPL and    Infodbo.application_Locations.application_facts_key = infodbo.application_facts.application_facts_key and    Infodbo.property.property_key = infodbo.application_Locations.property_key and    Infodbo.Names.Name_Key = ",
					"    order by infodbo.property.street,infodbo.property.suburb,infodbo.property.TPKLPAPROP    "
				};
				values = new IPBValue[4]
				{
					(IPBValue)(object)il_name_ctr,
					(IPBValue)(object)il_name_ctr,
					(IPBValue)(object)il_name_ctr,
					(IPBValue)(object)il_name_ctr
				};
				cursor = new DBCursor(retryCursorName, retrySqlParts, values, proptransobj);
			}
			// The cursor must be open before the first Fetch and is closed after the loop ends.
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor);
			sqlCode = new PBInt(0);
			while (true)
			{
				// A fresh eight-slot array is built for each fetch. Fetch writes the row's columns
				// into these slots, in SELECT column order.
				values = new IPBValue[8]
				{
					(IPBValue)(object)propertyId,
					(IPBValue)(object)unit,
					(IPBValue)(object)house,
					(IPBValue)(object)street,
					(IPBValue)(object)suburb,
					(IPBValue)(object)postcode,
					(IPBValue)(object)propertyKey,
					(IPBValue)(object)status
				};
				// Each fetch reads the next row as eight strings. The output-variable infos and
				// data types must match the eight SELECT columns one for one.
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cursor, new DBStatement(new DBOutputVarInfo[8]
				{
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false),
					new DBOutputVarInfo(false)
				}, DBFetchDirection.Next), new PBDataType[8]
				{
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String
				}, values);
				// The fetched values are copied back out of the array in the same order as the
				// SELECT list: TPKLPAPROP, unit, house, street, suburb, postcode, property_key,
				// status.
				propertyId = (PBString)(object)values[0];
				unit = (PBString)(object)values[1];
				house = (PBString)(object)values[2];
				street = (PBString)(object)values[3];
				suburb = (PBString)(object)values[4];
				postcode = (PBString)(object)values[5];
				propertyKey = (PBString)(object)values[6];
				status = (PBString)(object)values[7];
				sqlCode = proptransobj.SQLCode;
				// Zero means a row was fetched. Any other code, whether end of rows or an error,
				// leaves the loop. The current row's values are then discarded and the cursor is
				// closed.
				if (!(sqlCode == new PBInt(0)))
				{
					break;
				}
				// Null parts are replaced with empty text. In PowerBuilder, concatenating a null
				// string gives null, so a null unit or house would otherwise blank the combined
				// house number.
				if (PBSystemFunctions.IsNull((PBAny)(object)unit))
				{
					unit = new PBString("");
				}
				if (PBSystemFunctions.IsNull((PBAny)(object)house))
				{
					house = new PBString("");
				}
				if (PBSystemFunctions.IsNull((PBAny)(object)street))
				{
					street = new PBString("");
				}
				if (PBSystemFunctions.IsNull((PBAny)(object)suburb))
				{
					suburb = new PBString("");
				}
				if (PBSystemFunctions.IsNull((PBAny)(object)postcode))
				{
					postcode = new PBString("");
				}
				// Both tests are always evaluated because & does not short-circuit. Example: unit
				// "3" and house "12" give "3/12", while unit "0" or "" gives just "12".
				if (unit != new PBString("") & unit != new PBString("0"))
				{
					houseSuffix = unit + new PBString("/") + house;
				}
				else
				{
					houseSuffix = house;
				}
				// Only status "C" or "P" produces a row. For any other status the loop fetches the
				// next row, and nothing is inserted for this one.
				if (status != new PBString("C") & status != new PBString("P"))
				{
					continue;
				}
				// The code reads istr_part1 and istr_part2 right after calling of_divide_parts, so
				// the call must come before those reads.
				streetFull = street;
				of_divide_parts(streetFull);
				street = istr_part1;
				// WordCap capitalises the first letter of each word and lowercases the rest of the
				// word.
				street = PBSystemFunctions.WordCap(street);
				streetType = istr_part2;
				// The street type is upper-cased before lookup through f_rs_get_str_type. The
				// result is then word-capitalised for display.
				streetType = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(streetType));
				streetType = PBSystemFunctions.WordCap(streetType);
				suburb = PBSystemFunctions.WordCap(suburb);
				// The target row is appended at the end of the list. Each column is written through the
				// DataWindow Object property, addressed by column name and that row number.
				row = dw_addr_list.InsertRow(new PBInt(0));
				// Each column is written through the same pattern: object, column name, the
				// attribute value 1 and a one-element array holding the new row number.
				PBDWObject houseNumberObj = dw_addr_list.Object;
				PBString houseNumberName = new PBString("house_number");
				PBUInt houseNumberAttr = new PBUInt((ushort)1);
				PBLong[] rowIndex = new PBLong[1] { row };
				((PBExtObject)houseNumberObj)[houseNumberName, houseNumberAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)house;
				PBDWObject houseSuffixObj = dw_addr_list.Object;
				PBString houseSuffixName = new PBString("house_no_suffix");
				PBUInt houseSuffixAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)houseSuffixObj)[houseSuffixName, houseSuffixAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)houseSuffix;
				PBDWObject streetNameObj = dw_addr_list.Object;
				PBString streetNameName = new PBString("street_name");
				PBUInt streetNameAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)streetNameObj)[streetNameName, streetNameAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)street;
				PBDWObject typeNameObj = dw_addr_list.Object;
				PBString typeNameName = new PBString("type_name");
				PBUInt typeNameAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)typeNameObj)[typeNameName, typeNameAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)streetType;
				PBDWObject localityObj = dw_addr_list.Object;
				PBString localityName = new PBString("locality_name");
				PBUInt localityAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)localityObj)[localityName, localityAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)suburb;
				// The postcode was null-replaced earlier but is not recased.
				PBDWObject postcodeObj = dw_addr_list.Object;
				PBString postcodeName = new PBString("postcode");
				PBUInt postcodeAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)postcodeObj)[postcodeName, postcodeAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)postcode;
				// property_no holds TPKLPAPROP, the first SELECT column.
				PBDWObject propertyNoObj = dw_addr_list.Object;
				PBString propertyNoName = new PBString("property_no");
				PBUInt propertyNoAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)propertyNoObj)[propertyNoName, propertyNoAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)propertyId;
				PBDWObject addressIdObj = dw_addr_list.Object;
				PBString addressIdName = new PBString("address_id");
				PBUInt addressIdAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)addressIdObj)[addressIdName, addressIdAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)new PBInt(0);
				// address_ctr takes property_key converted with Long(), so the column receives a
				// number rather than the fetched text.
				PBDWObject addressCtrObj = dw_addr_list.Object;
				PBString addressCtrName = new PBString("address_ctr");
				PBUInt addressCtrAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)addressCtrObj)[addressCtrName, addressCtrAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)PBSystemFunctions.Long((PBAny)(object)propertyKey);
				PBDWObject confIndObj = dw_addr_list.Object;
				PBString confIndName = new PBString("conf_ind");
				PBUInt confIndAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)confIndObj)[confIndName, confIndAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)confInd;
				// Database rows are marked with prop_sys "B". Cloud rows carry istr_prop_type
				// instead.
				PBDWObject propSysObj = dw_addr_list.Object;
				PBString propSysName = new PBString("prop_sys");
				PBUInt propSysAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)propSysObj)[propSysName, propSysAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)new PBString("B");
				PBDWObject propNameObj = dw_addr_list.Object;
				PBString propNameName = new PBString("prop_name");
				PBUInt propNameAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)propNameObj)[propNameName, propNameAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)istr_prop_sys_name;
				// Both branches write order_no 2.
				PBDWObject orderNoObj = dw_addr_list.Object;
				PBString orderNoName = new PBString("order_no");
				PBUInt orderNoAttr = new PBUInt((ushort)1);
				rowIndex = new PBLong[1] { row };
				((PBExtObject)orderNoObj)[orderNoName, orderNoAttr, new PBUnboundedLongArray(rowIndex)] = (PBAny)(object)new PBInt(2);
			}
			// Runs once the loop has exited on a non-zero SQLCode, releasing the cursor opened
			// above.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (DBDeclaration)(object)cursor);
		}
	}
}
