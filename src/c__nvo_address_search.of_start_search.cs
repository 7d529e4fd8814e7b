/*
 * Runs an address lookup against a configured property system and returns the matches as a list,
 * alongside helpers that split free-text addresses into parts. of_start_search connects, copies
 * the search fields into instance strings, turns the area group name into a code with a SQL
 * select, then calls one loader chosen by the one-letter code in istr_property_sys. The rows left
 * in dw_addr_list are sorted by order_no and copied into ist_lookup_list. of_divide_parts returns
 * its result in istr_part1 and istr_part2, and of_split_address returns its result through ref
 * parameters.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_address_search : PBNonVisualObject
{
	/// <summary>
	/// Holds the ws_status of the connection attempt made at the start of each of_start_search
	/// call.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "il_prop_connect", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBLong il_prop_connect = PBLong.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_property_sys", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_property_sys = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_house_no", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_house_no = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_suffix", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_suffix = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_street", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_street = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_street_type", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_street_type = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_locality", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_locality = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_pcode", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_pcode = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_prop_no", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_prop_no = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_area_code", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_area_code = PBString.DefaultValue;

	/// <summary>
	/// istr_part1 and istr_part2 are written only by of_divide_parts: the text before the last
	/// space, and the last word.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "istr_part1", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_part1 = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_part2", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_part2 = PBString.DefaultValue;

	/// <summary>
	/// Display name of the property system, set in of_start_search from the one-letter code.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "istr_prop_sys_name", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_prop_sys_name = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "istr_site", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBString istr_site = PBString.DefaultValue;

	/// <summary>
	/// Result list returned by of_start_search; it is replaced with a fresh instance at the start
	/// of each search.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "ist_lookup_list", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public c__address_lookup_result ist_lookup_list = (c__address_lookup_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_result));

	[PBVariable(VariableTypeKind.Instance, "dw_addr_list", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBDataStore dw_addr_list;

	[PBVariable(VariableTypeKind.Instance, "proptransobj", null, "nvo_address_search", null, null, PBModifier.Public, "")]
	public PBTransaction proptransobj;

	public c__nvo_address_search()
	{
		_init();
	}

	[PBFunction("of_start_search", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__address_lookup_result of_start_search(c__address_search a_address_search)
	{
		PBLong rowCount = PBLong.DefaultValue;
		PBLong row = PBLong.DefaultValue;
		PBString areaGroup = PBString.DefaultValue;
		c__db_connection_result connectResult = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		c__address_lookup_det addressDetail = (c__address_lookup_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_det));
		ist_lookup_list = (c__address_lookup_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_result));
		// The connection is made before any loader runs; only its ws_status is kept.
		connectResult = PBSystemFunctions.PBClone(of_connect_prop_sys());
		il_prop_connect = connectResult.ws_status;
		// The search fields go into instance strings because of_get_merit_address and the loaders
		// are called with no address arguments.
		istr_house_no = a_address_search.house_number;
		istr_suffix = a_address_search.full_address;
		istr_street = a_address_search.street_name;
		istr_street_type = a_address_search.street_type;
		istr_locality = a_address_search.locality;
		istr_pcode = a_address_search.postcode;
		istr_prop_no = a_address_search.property_number;
		areaGroup = a_address_search.area_group;
		// The datastore is created and bound to the application's sqlca before the loaders run,
		// and is read back after them.
		dw_addr_list = (c__nvo_datastore)CreateInstance(typeof(c__nvo_datastore));
		dw_addr_list.DataObject = new PBString("d_rs_name_naddr_list");
		dw_addr_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
		// A null or empty area group skips the query and leaves the area code as an empty string.
		if (!(bool)(PBSystemFunctions.IsNull(areaGroup) | areaGroup == new PBString("")))
		{
			IPBValue[] outputValues = new IPBValue[1] { istr_area_code };
			string[] sqlParts = new string[2] { "select group_code     from sr_area_group    where group_name = ", " " };
			DBStatement statement = new DBStatement(sqlParts, new IPBValue[1] { areaGroup });
			DBStatement selectStatement = new DBStatement(statement, new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
			// Looks up the group_code whose group_name equals the area group, with the one output
			// column read back into istr_area_code.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, selectStatement, new IPBValue[1] { areaGroup }, outputValues, new PBDataType[1] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			istr_area_code = (PBString)outputValues[0];
			// A null result is normalised to an empty string, so the field is never null after
			// this block.
			if ((bool)PBSystemFunctions.IsNull(istr_area_code))
			{
				istr_area_code = new PBString("");
			}
		}
		else
		{
			istr_area_code = new PBString("");
		}
		of_get_merit_address(a_address_search);
		// istr_property_sys is read here but never assigned in this method. B and D share one
		// loader. For F, and for any code not listed, no loader is called and istr_prop_sys_name
		// keeps its previous value.
		PBString propertySys = istr_property_sys;
		if ((bool)(propertySys == new PBString("M")))
		{
			istr_prop_sys_name = new PBString("Council Manager");
			of_get_cm_addrs();
		}
		else if ((bool)(propertySys == new PBString("P")))
		{
			istr_prop_sys_name = new PBString("Proclaim");
			of_get_rap_addrs();
		}
		else if ((bool)(propertySys == new PBString("F")))
		{
		}
		else if ((bool)(propertySys == new PBString("L")))
		{
			istr_prop_sys_name = new PBString("Lynx");
			of_get_lynx_addrs();
		}
		else if ((bool)((propertySys == new PBString("B")) | (propertySys == new PBString("D"))))
		{
			istr_prop_sys_name = new PBString("GEAC Pathway");
			of_get_pathway_addrs();
		}
		else if ((bool)(propertySys == new PBString("G")))
		{
			istr_prop_sys_name = new PBString("Prop.Gov");
			of_get_propgov_addrs();
		}
		else if ((bool)(propertySys == new PBString("V")))
		{
			istr_prop_sys_name = new PBString("Authority(Parcel)");
			of_get_authority_addrs();
		}
		else if ((bool)(propertySys == new PBString("W")))
		{
			istr_prop_sys_name = new PBString("Authority(Assessment)");
			of_get_authority_addrs_ass();
		}
		else if ((bool)(propertySys == new PBString("X")))
		{
			istr_prop_sys_name = new PBString("Magiq");
			of_get_magiq_addrs();
		}
		// Rows are sorted by order_no ascending, so the returned list follows that order whatever
		// order the loader added them in.
		dw_addr_list.ResetUpdate();
		dw_addr_list.SetSort(new PBString("order_no asc"));
		dw_addr_list.Sort();
		rowCount = dw_addr_list.RowCount();
		// DataStore rows are numbered from 1, so the loop runs from 1 to RowCount. With zero rows
		// it never runs, and an empty list is returned.
		row = new PBInt(1);
		while ((bool)(row <= rowCount))
		{
			addressDetail.house_number = dw_addr_list.GetItemString(row, new PBString("house_number"));
			addressDetail.house_suffix = dw_addr_list.GetItemString(row, new PBString("house_no_suffix"));
			addressDetail.street_name = dw_addr_list.GetItemString(row, new PBString("street_name"));
			addressDetail.street_type = dw_addr_list.GetItemString(row, new PBString("type_name"));
			addressDetail.locality = dw_addr_list.GetItemString(row, new PBString("locality_name"));
			addressDetail.postcode = dw_addr_list.GetItemString(row, new PBString("postcode"));
			addressDetail.property_no = dw_addr_list.GetItemString(row, new PBString("property_no"));
			addressDetail.confidential = dw_addr_list.GetItemString(row, new PBString("conf_ind"));
			addressDetail.address_ctr = (PBLong)dw_addr_list.GetItemNumber(row, new PBString("address_ctr"));
			addressDetail.address_id = (PBLong)dw_addr_list.GetItemNumber(row, new PBString("address_id"));
			addressDetail.origin_code = dw_addr_list.GetItemString(row, new PBString("prop_sys"));
			addressDetail.origin_name = dw_addr_list.GetItemString(row, new PBString("prop_name"));
			// addressDetail is a single object reused for every row, so each row is stored through
			// PBClone at index row.
			ist_lookup_list.address_list[ist_lookup_list.address_list.Extend((int)row)] = PBSystemFunctions.PBClone(addressDetail);
			row += new PBInt(1);
		}
		// The rows are added to ist_lookup_list, an instance field that is recreated at the start
		// of each search.
		return ist_lookup_list;
	}

	[PBFunction("of_divide_parts", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_divide_parts(PBString a_param)
	{
		PBLong position = PBLong.DefaultValue;
		PBLong length = PBLong.DefaultValue;
		PBLong splitPosition = PBLong.DefaultValue;
		PBString trimmedParam = PBString.DefaultValue;
		PBString character = PBString.DefaultValue;
		PBString searching = PBString.DefaultValue;
		// The input is trimmed first, so leading or trailing spaces never count as the split
		// point.
		trimmedParam = PBSystemFunctions.Trim(a_param);
		istr_part1 = new PBString("");
		istr_part2 = new PBString("");
		length = PBSystemFunctions.Len(trimmedParam);
		// The scan starts one past the end and steps backward, so the first space it meets is the
		// last one in the string.
		position = length + new PBInt(1);
		searching = new PBString("Y");
		while ((bool)(searching == new PBString("Y")))
		{
			position -= new PBInt(1);
			// If no space is found the position drops to zero, part2 stays empty and part1
			// takes the whole string.
			if ((bool)(position < new PBInt(1)))
			{
				searching = new PBString("N");
			}
			else
			{
				character = PBSystemFunctions.Mid(trimmedParam, position, new PBInt(1));
				if ((bool)(character == new PBString(" ")))
				{
					searching = new PBString("N");
					// part2 is the text from the space onward, trimmed. For "12 Smith St" (length
					// 11) the space is at 9, so part2 is "St".
					istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(trimmedParam, position));
				}
			}
		}
		// When a space was found, part1 takes characters 1 through that space, so "12 Smith St"
		// gives part1 "12 Smith". An empty input gives length 0 and an empty part1.
		splitPosition = position;
		if ((bool)(splitPosition < new PBInt(1)))
		{
			splitPosition = length;
		}
		istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(trimmedParam, new PBInt(1), splitPosition));
	}

	[PBFunction("of_split_address", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_split_address(PBString a_orig_address, ref PBString a_house_no, ref PBString a_house_suffix, ref PBString a_street, ref PBString a_type)
	{
		PBString address = PBString.DefaultValue;
		PBString houseNo = PBString.DefaultValue;
		PBString suffix = PBString.DefaultValue;
		PBString street = PBString.DefaultValue;
		PBString streetType = PBString.DefaultValue;
		PBUnboundedStringArray words = new Sybase.PowerBuilder.PBUnboundedStringArray();
		PBUnboundedStringArray emptyWords = new Sybase.PowerBuilder.PBUnboundedStringArray();
		PBString token = PBString.DefaultValue;
		PBString remaining = PBString.DefaultValue;
		PBString numberPart = PBString.DefaultValue;
		PBInt index = PBInt.DefaultValue;
		PBLong lastIndex = PBLong.DefaultValue;
		PBLong length = PBLong.DefaultValue;
		PBLong position = PBLong.DefaultValue;
		PBBoolean more = PBBoolean.DefaultValue;
		PBBoolean isSuffix = PBBoolean.DefaultValue;
		address = PBSystemFunctions.Trim(a_orig_address);
		remaining = PBSystemFunctions.Trim(address);
		houseNo = new PBString("");
		street = new PBString("");
		streetType = new PBString("");
		words.AssignFrom(emptyWords);
		more = new PBBoolean(true);
		while ((bool)(more == new PBBoolean(true)))
		{
			// Tokens are taken from remaining one at a time, split on spaces. The first empty
			// token ends collection, and index counts the words from 1.
			token = c__f_get_token.f_get_token(ref remaining, new PBString(" "));
			if (!(bool)(token == new PBString("")))
			{
				index++;
				words[words.Extend((int)index)] = token;
			}
			else
			{
				more = new PBBoolean(false);
			}
		}
		// A "PO BOX" anywhere in the address, in any case, puts the whole trimmed address into
		// street and skips all word parsing.
		position = PBSystemFunctions.Pos(PBSystemFunctions.Upper(address), new PBString("PO BOX"));
		if ((bool)(position > new PBInt(0)))
		{
			street = address;
		}
		else
		{
			PBLong wordCount = PBSystemFunctions.UpperBound(words);
			if ((bool)(wordCount == new PBInt(0)))
			{
				street = new PBString("");
				streetType = new PBString("");
				houseNo = new PBString("");
				suffix = new PBString("");
			}
			else if ((bool)(wordCount == new PBInt(1)))
			{
				// A single word is taken as the street name only.
				street = (PBString)words[new PBInt(1)];
			}
			else if ((bool)(wordCount == new PBInt(2)))
			{
				// With two words, an accepted first word becomes the house number and the second
				// the street. Otherwise the words are the street and its type.
				if ((bool)(of_isvalid_suffix((PBString)words[new PBInt(1)]) == new PBBoolean(true)))
				{
					houseNo = (PBString)words[new PBInt(1)];
					street = (PBString)words[new PBInt(2)];
				}
				else
				{
					houseNo = new PBString("");
					suffix = new PBString("");
					street = (PBString)words[new PBInt(1)];
					streetType = (PBString)words[new PBInt(2)];
				}
			}
			else if ((bool)(wordCount == new PBInt(3)))
			{
				houseNo = (PBString)words[new PBInt(1)];
				street = (PBString)words[new PBInt(2)];
				streetType = (PBString)words[new PBInt(3)];
			}
			else
			{
				// With four or more words, the scan runs backward from the second-last word to
				// find the last word that of_isvalid_suffix accepts. If it reaches word 1 without
				// a match, isSuffix is left false.
				lastIndex = PBSystemFunctions.UpperBound(words) - new PBInt(1);
				while ((bool)(lastIndex >= new PBInt(1)))
				{
					isSuffix = of_isvalid_suffix((PBString)words[lastIndex]);
					if ((bool)isSuffix)
					{
						break;
					}
					lastIndex += new PBInt(-1);
				}
				if ((bool)isSuffix)
				{
					index = new PBInt(1);
					while ((bool)(index <= (PBInt)lastIndex))
					{
						// Words 1 through lastIndex are joined into suffix, each followed by a
						// space.
						suffix = suffix + (PBString)words[index] + new PBString(" ");
						index += (PBInt)(short)1;
					}
					// Text after "UNIT" becomes the house number. A later "C/-" match overrides
					// it, and if neither is found the whole suffix is used.
					position = PBSystemFunctions.Pos(PBSystemFunctions.Upper(suffix), new PBString("UNIT"));
					if ((bool)(position != new PBInt(0)))
					{
						houseNo = PBSystemFunctions.Mid(suffix, position + new PBInt(4));
					}
					position = PBSystemFunctions.Pos(PBSystemFunctions.Upper(suffix), new PBString("C/-"));
					if ((bool)(position != new PBInt(0)))
					{
						houseNo = PBSystemFunctions.Mid(suffix, position + new PBInt(3));
					}
					if ((bool)(houseNo == new PBString("")))
					{
						houseNo = suffix;
					}
					// Words after lastIndex form the street, except the final word, which becomes
					// the street type.
					index = (PBInt)(lastIndex + new PBInt(1));
					while ((bool)(index <= (PBInt)PBSystemFunctions.UpperBound(words)))
					{
						if ((bool)((PBLong)index < PBSystemFunctions.UpperBound(words)))
						{
							street = street + new PBString(" ") + (PBString)words[index];
						}
						else
						{
							streetType = (PBString)words[index];
						}
						index += (PBInt)(short)1;
					}
				}
				else
				{
					// With no accepted word, the whole address is treated as the street name.
					street = PBSystemFunctions.Trim(address);
					suffix = new PBString("");
				}
			}
			// For three or fewer words, a non-numeric house number such as "12A" is split into
			// house number "12" and suffix "12A". If the part before the last character is not
			// numeric, suffix is set only when of_isvalid_suffix accepts the whole value.
			if ((bool)(PBSystemFunctions.UpperBound(words) <= new PBInt(3)))
			{
				if (!(bool)PBSystemFunctions.IsNumber(houseNo))
				{
					length = PBSystemFunctions.Len(houseNo);
					numberPart = PBSystemFunctions.Left(houseNo, length - new PBInt(1));
					if ((bool)PBSystemFunctions.IsNumber(numberPart))
					{
						suffix = houseNo;
						houseNo = numberPart;
					}
					else if ((bool)(of_isvalid_suffix(houseNo) == new PBBoolean(true)))
					{
						suffix = houseNo;
					}
				}
			}
			// An empty suffix falls back to the house number, so "12 Smith St" returns both house
			// number and suffix as "12".
			if ((bool)(suffix == new PBString("")))
			{
				suffix = houseNo;
			}
		}
		// The results go back to the caller through the ref parameters.
		a_house_no = houseNo;
		a_street = street;
		a_type = streetType;
		a_house_suffix = suffix;
	}

	[PBEvent("create")]
	public override void create()
	{
		// The base create runs before the constructor event, so the object is set up when
		// constructor handlers run.
		base.create();
		TriggerEvent(new PBString("constructor"));
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		// The destructor event fires before the base destroy, while the object is still intact.
		TriggerEvent(new PBString("destructor"));
		base.destroy();
	}
}
