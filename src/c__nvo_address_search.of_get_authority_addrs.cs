/*
 * Searches the property address view for parcels matching the instance's address criteria and
 * appends one formatted row per parcel to dw_addr_list. A parameterised query is built from the
 * non-empty criteria and opened as a cursor, and every matching parcel number is fetched into a
 * 1-based array. A second pass selects each parcel's address fields, replaces nulls with empty
 * strings, tidies the text and writes the values into a new row position. It does nothing unless
 * istr_property_sys is "V".
 */
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__nvo_address_search : PBNonVisualObject
	{
		#region Functions

		[PBFunction(@"of_get_authority_addrs", PBModifier.Public, PBFunctionType.Function)]
		public virtual void of_get_authority_addrs()
		{
			PBLong ll_count = PBLong.DefaultValue;
			PBLong SQLCode = PBLong.DefaultValue;
			PBLong ll_keyid = PBLong.DefaultValue;
			PBUnboundedLongArray la_keyids = new PBUnboundedLongArray();
			PBLong ll_keycount = PBLong.DefaultValue;
			PBLong ll_parcel_number = PBLong.DefaultValue;
			PBLong ll_house_number = PBLong.DefaultValue;
			PBLong ll_address_ctr = PBLong.DefaultValue;
			PBLong ll_newrow = PBLong.DefaultValue;
			PBString ls_prop_sys_name = PBString.DefaultValue;
			PBString ls_details = PBString.DefaultValue;
			PBString ls_last_name = PBString.DefaultValue;
			PBString ls_house_number = PBString.DefaultValue;
			PBString ls_street_name = PBString.DefaultValue;
			PBString ls_street_type = PBString.DefaultValue;
			PBString ls_suburb = PBString.DefaultValue;
			PBString ls_postcode = PBString.DefaultValue;
			PBString ls_default = PBString.DefaultValue;
			PBString ls_fullname = PBString.DefaultValue;
			c__search_details luo_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
			DBCursor lc_mycursor = null;
			List<IPBValue> la_params = new List<IPBValue>();
			IPBValue[] la_fetch;
			IPBValue[] la_select;
			IPBValue[] la_keyparm;
			DBOutputVarInfo[] la_outvars;
			// Only property system "V" is served here; any other value leaves dw_addr_list
			// untouched.
			if (this.istr_property_sys.op_not_equal(new PBString("V")))
			{
				return;
			}
			ls_prop_sys_name = new PBString("Property&Rating(Parcel) Address");
			// The base clause ends with a space, and so does every appended clause, so the filters
			// can be chained in any combination without breaking the SQL text.
			ls_details = new PBString("Select av_prop_address.parcel_number from av_prop_address where av_prop_address.parcel_number" + " > 0 ");
			// A criterion counts only when it is neither null nor empty. Each accepted criterion
			// adds both a clause and its parameters in the same order, so the placeholders and
			// la_params stay aligned.
			if ((bool)!(PBSystemFunctions.IsNull(this.istr_house_no) | this.istr_house_no == new PBString("")))
			{
				// The one house number is matched against either the start or the end number of
				// the address, so it is added twice. For example, house "12" with street "main"
				// gives parameters "12", "12", "%MAIN%".
				ls_details = ls_details + new PBString("and (av_prop_address.house_number") + " = ?" + new PBString(" or av_prop_address.house_end_number") + " = ?" + new PBString(") ");
				la_params.Add((IPBValue)(object)this.istr_house_no);
				la_params.Add((IPBValue)(object)this.istr_house_no);
			}
			if ((bool)!(PBSystemFunctions.IsNull(this.istr_street) | this.istr_street == new PBString("")))
			{
				ls_details = ls_details + new PBString("and Upper(av_prop_address.street_name)") + " like ? ";
				// Both sides are upper-cased and the value is wrapped in % signs, so the match is
				// a case-insensitive substring: "main" matches "HOMAINE RD".
				la_params.Add((IPBValue)(object)(new PBString("%") + PBSystemFunctions.Upper(this.istr_street) + new PBString("%")));
			}
			if ((bool)!(PBSystemFunctions.IsNull(this.istr_street_type) | this.istr_street_type == new PBString("")))
			{
				ls_details = ls_details + new PBString("and Upper(av_prop_address.street_type_desc)") + " like ? ";
				la_params.Add((IPBValue)(object)(new PBString("%") + PBSystemFunctions.Upper(this.istr_street_type) + new PBString("%")));
			}
			if ((bool)!(PBSystemFunctions.IsNull(this.istr_locality) | this.istr_locality == new PBString("")))
			{
				ls_details = ls_details + new PBString("and Upper(av_prop_address.suburb)") + " like ? ";
				la_params.Add((IPBValue)(object)(new PBString("%") + PBSystemFunctions.Upper(this.istr_locality) + new PBString("%")));
			}
			if ((bool)!(PBSystemFunctions.IsNull(this.istr_pcode) | this.istr_pcode == new PBString("")))
			{
				ls_details = ls_details + new PBString("and Upper(av_prop_address.postcode)") + " like ? ";
				la_params.Add((IPBValue)(object)(new PBString("%") + PBSystemFunctions.Upper(this.istr_pcode) + new PBString("%")));
			}
			// The cursor and the prepared statement share sqlsa. Prepare must run before
			// OpenDynamically3, which binds la_params positionally to the ? markers.
			lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_details.Value, this.proptransobj);
			PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), la_params.ToArray());
			ll_count = new PBLong(0);
			SQLCode = new PBLong(0);
			// SQLCode starts at 0 so the loop runs at least once. It stops at the first nonzero
			// code, whether that is the end of the rows or an error.
			while ((bool)(SQLCode == new PBLong(0)))
			{
				la_fetch = new IPBValue[] { (IPBValue)(object)ll_keyid };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, la_fetch);
				ll_keyid = (PBLong)(object)la_fetch[0];
				SQLCode = this.proptransobj.SQLCode;
				// A key is stored only after a successful fetch. The failing fetch that ends the
				// loop never adds a stale or duplicate value.
				if ((bool)(SQLCode == new PBLong(0)))
				{
					ll_count += new PBLong(1);
					la_keyids[la_keyids.Extend((int)ll_count)] = ll_keyid;
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycursor);
			// When no parcel matched, the upper bound is 0 and the per-parcel loop is skipped.
			ll_keycount = PBSystemFunctions.UpperBound(la_keyids);
			ll_count = new PBLong(0);
			while ((bool)(ll_count < ll_keycount))
			{
				ll_count += new PBLong(1);
				ll_parcel_number = (PBLong)la_keyids[ll_count];
				ls_last_name = new PBString("");
				ls_house_number = new PBString("");
				// The select fills these by position. formatted_house_number lands in
				// ls_last_name, and the parcel_number column lands in ll_address_ctr, which is
				// later written to address_ctr.
				la_select = new IPBValue[] { (IPBValue)(object)ll_house_number, (IPBValue)(object)ls_last_name, (IPBValue)(object)ll_address_ctr, (IPBValue)(object)ls_street_name, (IPBValue)(object)ls_street_type, (IPBValue)(object)ls_suburb, (IPBValue)(object)ls_postcode };
				la_keyparm = new IPBValue[] { (IPBValue)(object)ll_parcel_number };
				la_outvars = new DBOutputVarInfo[7];
				for (int li_var = 0; li_var < la_outvars.Length; li_var++)
				{
					la_outvars[li_var] = new DBOutputVarInfo(false);
				}
				// The parcel number is spliced between the two literal parts of the statement as
				// its only parameter, and the seven columns are returned with the matching types
				// in la_select.
				PBSQL.Select(PBSession.CurrentSession.rtthis,
					new DBStatement(new DBStatement(new string[] { "select house_number,formatted_house_number,parcel_number,street_name,street_type_desc,suburb,postcode" +
					"     from av_prop_address    where parcel_number = ", " " }, la_keyparm), la_outvars),
					la_keyparm, la_select,
					new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
					this.proptransobj);
				ll_house_number = (PBLong)(object)la_select[0];
				ls_last_name = (PBString)(object)la_select[1];
				ll_address_ctr = (PBLong)(object)la_select[2];
				ls_street_name = (PBString)(object)la_select[3];
				ls_street_type = (PBString)(object)la_select[4];
				ls_suburb = (PBString)(object)la_select[5];
				ls_postcode = (PBString)(object)la_select[6];
				SQLCode = this.proptransobj.SQLCode;
				// A parcel whose select fails ends the whole search. Rows already written for
				// earlier parcels remain in dw_addr_list.
				if ((bool)(SQLCode != new PBLong(0)))
				{
					return;
				}
				// A null house_number converts to a null string, so it is reset to empty like the
				// other fields. This keeps every written value non-null.
				ls_house_number = PBSystemFunctions.String(ll_house_number);
				if (PBSystemFunctions.IsNull(ls_house_number).op_equal(true))
				{
					ls_house_number = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_last_name).op_equal(true))
				{
					ls_last_name = new PBString("");
				}
				// Only the first 25 characters of the formatted house number are kept. A
				// 30-character value loses its last 5.
				ls_last_name = PBSystemFunctions.Mid(ls_last_name, new PBLong(1), new PBLong(25));
				if (PBSystemFunctions.IsNull(ls_street_name).op_equal(true))
				{
					ls_street_name = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_suburb).op_equal(true))
				{
					ls_suburb = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_street_type).op_equal(true))
				{
					ls_street_type = new PBString("");
				}
				if (PBSystemFunctions.IsNull(ls_postcode).op_equal(true))
				{
					ls_postcode = new PBString("");
				}
				// The parcel number is stored as text in the key field.
				luo_details.key_id = PBSystemFunctions.String(ll_parcel_number);
				luo_details.result_type = ls_prop_sys_name;
				luo_details.result_code = new PBString("praddress");
				if (ls_house_number.op_equal(ls_last_name))
				{
					ls_fullname = ls_house_number;
				}
				else
				{
					if (ls_last_name.op_not_equal(new PBString("")))
					{
						ls_fullname = ls_last_name;
					}
					else
					{
						ls_fullname = ls_house_number;
					}
				}
				// Trimming comes before WordCap, so surrounding blanks from fixed-width columns
				// are gone. WordCap then turns "MAIN STREET" into "Main Street". The postcode is
				// trimmed but not re-cased.
				ls_street_name = PBSystemFunctions.Trim(ls_street_name);
				ls_street_type = PBSystemFunctions.Trim(ls_street_type);
				ls_suburb = PBSystemFunctions.Trim(ls_suburb);
				ls_postcode = PBSystemFunctions.Trim(ls_postcode);
				ls_default = PBSystemFunctions.String(ls_default);
				ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
				ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
				ls_suburb = PBSystemFunctions.WordCap(ls_suburb);
				// The target row is one past the current row count, so each parcel goes after the
				// rows that are already there, including rows from earlier calls.
				ll_newrow = this.dw_addr_list.RowCount() + new PBLong(1);
				this.dw_addr_list.Object[new PBString("house_number"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ls_house_number;
				this.dw_addr_list.Object[new PBString("house_no_suffix"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ls_last_name;
				this.dw_addr_list.Object[new PBString("street_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ls_street_name;
				this.dw_addr_list.Object[new PBString("type_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ls_street_type;
				this.dw_addr_list.Object[new PBString("locality_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ls_suburb;
				this.dw_addr_list.Object[new PBString("postcode"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ls_postcode;
				this.dw_addr_list.Object[new PBString("property_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ls_default;
				this.dw_addr_list.Object[new PBString("address_id"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = new PBInt(0);
				this.dw_addr_list.Object[new PBString("address_ctr"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = ll_address_ctr;
				this.dw_addr_list.Object[new PBString("prop_sys"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = new PBString("V");
				this.dw_addr_list.Object[new PBString("prop_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = this.istr_prop_sys_name;
				this.dw_addr_list.Object[new PBString("order_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_newrow })] = new PBInt(2);
			}
		}

		#endregion // Functions

	}
