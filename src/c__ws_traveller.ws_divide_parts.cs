/*
 * Resolves an address record, identified by its counter, into an address-details object. It reads
 * the address row, then the street row, then the locality row through ws_select_row, and each
 * query is keyed by a value from the row before it. ws_divide_parts splits the street name at its
 * last space and leaves the two parts in the shared fields istr_part1 and istr_part2, which the
 * caller reads straight after the call. The assembled values are then matched against existing
 * addresses, either by property number or by address parts. When nothing matches, a new address is
 * created through ws_new_address.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Metadata shared by the PBFunctionAttribute on both attributed methods below.
	/// </summary>
	private const PBModifier WsPrivateModifier = PBModifier.Protected;
	private const PBFunctionType WsSubroutineType = PBFunctionType.Function;
	/// <summary>
	/// Binding types passed to ws_select_row, one per selected column, in select-list order.
	/// </summary>
	private static readonly PBDataType WsLongDataType = PBDataType.Long;
	private static readonly PBDataType WsStringDataType = PBDataType.String;

	[PBFunctionAttribute("ws_divide_parts", WsPrivateModifier, WsSubroutineType)]
	private void ws_divide_parts(PBString a_param)
	{
		PBLong ll_sublen = PBLong.DefaultValue;
		PBLong ll_strlen = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_str = PBString.DefaultValue;
		PBString ls_char = PBString.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;

		//this subroutine divides a string at its last space. Part1 contains the text
		//before that space, part 2 the text after it. If the string holds no space
		//both parts stay empty.

		ls_str = PBSystemFunctions.Trim(a_param);
		// Reset first so a call leaves no text from an earlier call in the shared fields.
		istr_part1 = new PBString("");
		istr_part2 = new PBString("");
		ll_strlen = PBSystemFunctions.Len(ls_str);
		// Starts one past the end because the loop decrements before it reads a character.
		ll_sublen = ll_strlen + new PBLong(1);
		ls_ret = new PBString("Y");

		while ((bool)(ls_ret == new PBString("Y")))
		{
			ll_sublen -= new PBLong(1);
			if ((bool)(ll_sublen < new PBLong(1)))
			{
				ls_ret = new PBString("N");
			}
			else
			{
				ls_char = PBSystemFunctions.Mid(ls_str, ll_sublen, new PBLong(1));
				if ((bool)(ls_char == new PBString(" ")))
				{
					ls_ret = new PBString("N");
					// Part 2 is taken from the space onward and trimmed; for "HIGH STREET" the
					// space is at 5, so part 2 is "STREET".
					istr_part2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_str, ll_sublen));
				}
			}
		}
		// After the loop ll_sublen holds the space position or 0. With 0, Mid returns nothing, so
		// part 1 stays empty; with 5 in the example, part 1 is Trim("HIGH ") = "HIGH".
		ll_pos = ll_sublen;
		istr_part1 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_str, new PBLong(1), ll_pos));
	}

	[PBFunctionAttribute("ws_get_p_address_dets", WsPrivateModifier, WsSubroutineType)]
	private c__address_details ws_get_p_address_dets(PBLong address_ctr)
	{
		PBLong sqlcode_holder = PBLong.DefaultValue;        //preserve previous sqlcode value
		PBLong property_number = PBLong.DefaultValue;
		PBLong street_no = PBLong.DefaultValue;
		PBLong house_no = PBLong.DefaultValue;
		PBLong house_no_to = PBLong.DefaultValue;
		PBLong unit_number = PBLong.DefaultValue;
		PBLong locality_ctr = PBLong.DefaultValue;
		PBLong address_id = PBLong.DefaultValue;
		PBLong return_id = PBLong.DefaultValue;

		PBString house_suffix = PBString.DefaultValue;
		PBString house_no_suffix = PBString.DefaultValue;
		PBString string_holder = PBString.DefaultValue;
		PBString locality_name = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString street_name = PBString.DefaultValue;
		PBString street_type = PBString.DefaultValue;
		PBString house_number = PBString.DefaultValue;
		PBString property_no = PBString.DefaultValue;

		c__address_details l_address;
		l_address = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));

		// Columns are read back by position, so the order in this select list must match the into
		// and types arrays.
		IPBValue[] address_row = ws_select_row(
			"select property_no,street_no,house_no,house_no_suffix,house_no_to,unit_no     from nucaddress    where address_ctr = ",
			address_ctr,
			new IPBValue[] { property_number, street_no, house_no, house_no_suffix, house_no_to, unit_number },
			new PBDataType[] { WsLongDataType, WsLongDataType, WsLongDataType, WsStringDataType, WsLongDataType, WsLongDataType });
		property_number = (PBLong)address_row[0];
		street_no = (PBLong)address_row[1];
		house_no = (PBLong)address_row[2];
		house_no_suffix = (PBString)address_row[3];
		house_no_to = (PBLong)address_row[4];
		unit_number = (PBLong)address_row[5];

		sqlcode_holder = proptransobj.SQLCode;

		// street_no from the address row keys the street lookup, and the locality_ctr it returns
		// keys the locality lookup below.
		IPBValue[] street_row = ws_select_row(
			"select street_name,locality_ctr     from nucstreet    where street_no = ",
			street_no,
			new IPBValue[] { string_holder, locality_ctr },
			new PBDataType[] { WsStringDataType, WsLongDataType });
		string_holder = (PBString)street_row[0];
		locality_ctr = (PBLong)street_row[1];

		sqlcode_holder = proptransobj.SQLCode;

		IPBValue[] locality_row = ws_select_row(
			"select locality_name,postcode     from nuclocality    where locality_ctr = ",
			locality_ctr,
			new IPBValue[] { locality_name, postcode },
			new PBDataType[] { WsStringDataType, WsStringDataType });
		locality_name = (PBString)locality_row[0];
		postcode = (PBString)locality_row[1];

		sqlcode_holder = proptransobj.SQLCode;

		//build strings to feed up through multiple tiers

		house_number = PBSystemFunctions.String((PBAny)house_no);

		// ws_divide_parts writes istr_part1 and istr_part2, which are read right after; a street
		// name with no space gives two empty parts.
		ws_divide_parts(string_holder);

		street_name = istr_part1;
		street_name = PBSystemFunctions.WordCap(street_name);
		street_type = istr_part2;
		// The last word is upper-cased before it is passed to f_rs_get_str_type, then word-capped
		// for output.
		street_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(street_type));
		street_type = PBSystemFunctions.WordCap(street_type);

		locality_name = PBSystemFunctions.WordCap(locality_name);
		house_suffix = c__f_rs_build_pro_suffix.f_rs_build_pro_suffix(address_ctr, proptransobj);

		address_id = new PBLong(0);
		property_no = PBSystemFunctions.String((PBAny)property_number);
		// If the conversion yields null, it is turned into an empty string so the test below
		// treats the number as absent.
		if ((bool)PBSystemFunctions.IsNull((PBAny)property_no))
		{
			property_no = new PBString("");
		}
		// The property-number lookup is used only when istr_property_sys is "P" and a number
		// exists; otherwise matching uses the address parts.
		if ((bool)(istr_property_sys == new PBString("P") & property_no != new PBString("")))
		{
			l_address.house_number = house_number;
			l_address.house_suffix = house_suffix;
			l_address.street_name = street_name;
			l_address.street_type = street_type;
			l_address.locality = locality_name;
			l_address.property_no = property_no;
			return_id = c__f_rs_chk_propno_all.f_rs_chk_propno_all(l_address);
		}
		else
		{
			return_id = c__f_rs_chk_addr_all.f_rs_chk_addr_all(house_number, house_suffix, street_name, street_type, locality_name);
		}
		// On a match only the id and counter are set here, so after an address-part match no other
		// fields of l_address are filled.
		if ((bool)(return_id > new PBLong(0)))
		{
			address_id = return_id;
			l_address.address_id = address_id;
			l_address.address_ctr = address_ctr;
		}
		else
		{
			// With no match the object is fully populated, with confidential "N" and street_id 0,
			// and handed to ws_new_address, whose result is cloned and returned.
			l_address.house_number = house_number;
			l_address.house_suffix = house_suffix;
			l_address.street_name = street_name;
			l_address.street_type = street_type;
			l_address.locality = locality_name;
			l_address.postcode = postcode;
			l_address.property_no = property_no;
			l_address.confidential = new PBString("N");
			l_address.street_id = new PBLong(0);
			l_address.address_ctr = address_ctr;
			l_address = PBSystemFunctions.PBClone(ws_new_address(l_address));
		}
		return l_address;
	}

	/// <summary>
	/// Runs a single-row select against proptransobj whose SQL text ends with "= " and takes key as
	/// its one input value.
	/// </summary>
	private IPBValue[] ws_select_row(string sql, IPBValue key, IPBValue[] into, PBDataType[] types)
	{
		IntPtr runtime = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DBStatement statement = new DBStatement(new string[] { sql, "    " }, new IPBValue[] { key });
		// One output descriptor per target, so into and types must have as many entries as the
		// select list has columns.
		DBOutputVarInfo[] outputs = new DBOutputVarInfo[into.Length];
		for (int index = 0; index < outputs.Length; index++)
		{
			outputs[index] = new DBOutputVarInfo(false);
		}
		DBStatement select = new DBStatement(statement, outputs);
		PBSQL.Select(runtime, select, new IPBValue[] { key }, into, types, proptransobj);
		// Returns the same array that was passed in; callers cast its entries in column order.
		return into;
	}
}
