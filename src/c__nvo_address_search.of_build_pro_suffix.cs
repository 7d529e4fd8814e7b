/*
 * Reads one nucaddress row whose address_ctr equals the argument and builds a trimmed text made of
 * its floor, unit and house-number parts, in that order. The query fills a positional array of
 * values that is then copied back into typed locals by index. Null text columns become empty
 * strings before the three building blocks run, and each block is skipped unless street_no is
 * above zero. If the query fails, finds no row, or gives a property_no that is null or below 1,
 * the result is an empty string. For example, with street_no 7, floor_desc "Level", floor_no 3,
 * unit_no 5 with suffix "A" and house 12 to 14, the result is "Level 3 Unit 5A 12-14".
 */
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("nvo_address_search", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_address_search : Sybase.PowerBuilder.PBNonVisualObject {

	[Sybase.PowerBuilder.PBFunctionAttribute("of_build_pro_suffix", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString of_build_pro_suffix(Sybase.PowerBuilder.PBLong a_param) {
		Sybase.PowerBuilder.PBLong l_lret1 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_lst_street = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_propno = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_prop = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_lhouseno2 = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_lunitno = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_lunitnoto = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_lfloorno = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_lfloornoto = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_lhouseno = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_shousenosuffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sunitnosuffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sfloorsuffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sfloordesc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sfloorto = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sfloorsuffix_to = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sunitdesc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sunitnoto = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_shousenosuffix_to = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_sproperr = Sybase.PowerBuilder.PBString.DefaultValue;
		l_propno = a_param;
		// Starts empty so that every early return gives "" rather than null.
		l_sproperr = new PBString("");
		// Slot order must match the select list and l_types exactly, because results are read back
		// by index further down.
		Sybase.PowerBuilder.IPBValue[] l_columns = new Sybase.PowerBuilder.IPBValue[] {
			(Sybase.PowerBuilder.IPBValue)(object)l_prop,
			(Sybase.PowerBuilder.IPBValue)(object)l_lhouseno,
			(Sybase.PowerBuilder.IPBValue)(object)l_shousenosuffix,
			(Sybase.PowerBuilder.IPBValue)(object)l_lhouseno2,
			(Sybase.PowerBuilder.IPBValue)(object)l_shousenosuffix_to,
			(Sybase.PowerBuilder.IPBValue)(object)l_sunitdesc,
			(Sybase.PowerBuilder.IPBValue)(object)l_lunitno,
			(Sybase.PowerBuilder.IPBValue)(object)l_sunitnosuffix,
			(Sybase.PowerBuilder.IPBValue)(object)l_lunitnoto,
			(Sybase.PowerBuilder.IPBValue)(object)l_sunitnoto,
			(Sybase.PowerBuilder.IPBValue)(object)l_sfloordesc,
			(Sybase.PowerBuilder.IPBValue)(object)l_lfloorno,
			(Sybase.PowerBuilder.IPBValue)(object)l_sfloorsuffix,
			(Sybase.PowerBuilder.IPBValue)(object)l_sfloorto,
			(Sybase.PowerBuilder.IPBValue)(object)l_lfloornoto,
			(Sybase.PowerBuilder.IPBValue)(object)l_sfloorsuffix_to,
			(Sybase.PowerBuilder.IPBValue)(object)l_lst_street
		};
		Sybase.PowerBuilder.PBDataType l_tlong = Sybase.PowerBuilder.PBDataType.Long;
		Sybase.PowerBuilder.PBDataType l_tstring = Sybase.PowerBuilder.PBDataType.String;
		// One type per slot, 17 in all, in the same order as l_columns.
		Sybase.PowerBuilder.PBDataType[] l_types = new Sybase.PowerBuilder.PBDataType[] {
			l_tlong, l_tlong, l_tstring, l_tlong, l_tstring, l_tstring, l_tlong, l_tstring, l_tlong,
			l_tstring, l_tstring, l_tlong, l_tstring, l_tstring, l_tlong, l_tstring, l_tlong
		};
		// One output descriptor per result slot, so its length follows l_columns.
		Sybase.PowerBuilder.DB.DBOutputVarInfo[] l_outinfo = new Sybase.PowerBuilder.DB.DBOutputVarInfo[l_columns.Length];
		for (int l_i = 0; l_i < l_outinfo.Length; l_i++) {
			l_outinfo[l_i] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
		}
		// The SQL text is split around its single parameter, and l_propno is placed after
		// "address_ctr = ". The argument is therefore matched against address_ctr, and property_no
		// comes back as a column.
		string[] l_sqlparts = new string[] {
			"select property_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,unit_desc,unit_no,unit_no_suffix,   " + "unit_no_to,unit_no_to_suffix,floor_desc,floor_no,floor_suffix,floor_to_desc,floor_no_to,floor_suffix_to,street_no     " + "from nucaddress    " + "where address_ctr = ",
			"    "
		};
		Sybase.PowerBuilder.IPBValue[] l_params = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_propno };
		Sybase.PowerBuilder.DB.DBStatement l_statement = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(l_sqlparts, l_params), l_outinfo);
		System.IntPtr l_session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		// Select writes the row into the l_columns slots and records its outcome on proptransobj.
		Sybase.PowerBuilder.DB.PBSQL.Select(l_session, l_statement, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_propno }, l_columns, l_types, proptransobj);
		// The locals are reassigned from the slots after the call, so index n here must match
		// column n of the select list.
		l_prop              = (PBLong)(object)l_columns[0];
		l_lhouseno          = (PBLong)(object)l_columns[1];
		l_shousenosuffix    = (PBString)(object)l_columns[2];
		l_lhouseno2         = (PBLong)(object)l_columns[3];
		l_shousenosuffix_to = (PBString)(object)l_columns[4];
		l_sunitdesc         = (PBString)(object)l_columns[5];
		l_lunitno           = (PBLong)(object)l_columns[6];
		l_sunitnosuffix     = (PBString)(object)l_columns[7];
		l_lunitnoto         = (PBLong)(object)l_columns[8];
		l_sunitnoto         = (PBString)(object)l_columns[9];
		l_sfloordesc        = (PBString)(object)l_columns[10];
		l_lfloorno          = (PBLong)(object)l_columns[11];
		l_sfloorsuffix      = (PBString)(object)l_columns[12];
		l_sfloorto          = (PBString)(object)l_columns[13];
		l_lfloornoto        = (PBLong)(object)l_columns[14];
		l_sfloorsuffix_to   = (PBString)(object)l_columns[15];
		l_lst_street        = (PBLong)(object)l_columns[16];
		// In PowerBuilder, SQLCode 0 means a row was fetched. Any other code, such as no row found
		// or an error, leads to the empty return at the end.
		l_lret1 = proptransobj.SQLCode;
		if((bool)(l_lret1 == (PBLong)new PBInt(0))) {
			// A missing or non-positive property_no makes the address unusable, so "" is returned
			// without building anything.
			if((bool)(PBSystemFunctions.IsNull(l_prop) | l_prop < (PBLong)new PBInt(1))) {
				return l_sproperr;
			} else {
				// Text columns are turned from null into "" because PowerBuilder spreads null
				// through comparisons and concatenation, which would otherwise make the whole
				// result null.
				if((bool)PBSystemFunctions.IsNull(l_sfloorsuffix)) {
					l_sfloorsuffix = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_sfloorsuffix_to)) {
					l_sfloorsuffix_to = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_sfloorto)) {
					l_sfloorto = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_sfloordesc)) {
					l_sfloordesc = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_sunitdesc)) {
					l_sunitdesc = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_sunitnosuffix)) {
					l_sunitnosuffix = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_sunitnoto)) {
					l_sunitnoto = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_shousenosuffix)) {
					l_shousenosuffix = new PBString("");
				}
				if((bool)PBSystemFunctions.IsNull(l_shousenosuffix_to)) {
					l_shousenosuffix_to = new PBString("");
				}
				// The floor part is written only when floor_no is nonzero. When floor_desc is
				// empty, "Floor" is used as the label. For example, floor 2 with suffix "B" and
				// floor_no_to 4 gives "Floor 2B to 4 ".
				if((bool)(l_lst_street > (PBLong)new PBInt(0) & (l_lfloorno != (PBLong)new PBInt(0)))) {
					if((bool)(l_sfloordesc == new PBString(""))) {
						l_sproperr = l_sproperr + new PBString("Floor");
					} else {
						l_sproperr = l_sproperr + l_sfloordesc;
					}
					l_sproperr = l_sproperr + new PBString(" ") + PBSystemFunctions.String(l_lfloorno);
					if((bool)(l_sfloorsuffix != new PBString(""))) {
						l_sproperr = l_sproperr + l_sfloorsuffix;
					}
					// The range part is added only when floor_no_to is nonzero. Its own label is
					// followed by a space only when that label is present.
					if((bool)(l_lfloornoto != (PBLong)new PBInt(0))) {
						l_sproperr = l_sproperr + new PBString(" to ");
						if((bool)(l_sfloorto != new PBString(""))) {
							l_sproperr = l_sproperr + l_sfloorto + new PBString(" ");
						}
						l_sproperr = l_sproperr + PBSystemFunctions.String(l_lfloornoto);
						if((bool)(l_sfloorsuffix_to != new PBString(""))) {
							l_sproperr = l_sproperr + l_sfloorsuffix_to;
						}
					}
					l_sproperr = l_sproperr + new PBString(" ");
				}
				// The unit part is written when it has a nonzero number or a suffix. With unit_no
				// 0 and suffix "A", it yields just "A " with no label, because "Unit " needs
				// unit_no above 0.
				if((bool)(l_lst_street > (PBLong)new PBInt(0) & (l_lunitno != (PBLong)new PBInt(0) | l_sunitnosuffix != new PBString("")))) {
					if((bool)(l_sunitdesc != new PBString(""))) {
						l_sproperr = l_sproperr + l_sunitdesc + new PBString(" ");
					} else {
						if((bool)(l_lunitno > (PBLong)new PBInt(0))) {
							l_sproperr = l_sproperr + new PBString("Unit ");
						}
					}
					if((bool)(l_lunitno > (PBLong)new PBInt(0))) {
						l_sproperr = l_sproperr + PBSystemFunctions.String(l_lunitno);
					}
					if((bool)(l_sunitnosuffix != new PBString(""))) {
						l_sproperr = l_sproperr + l_sunitnosuffix;
					}
					// The dash appears when there is either a to-number or a to-suffix. For
					// example, unit 5 to 7 gives "Unit 5-7 ", and unit 5 with only a to-suffix "C"
					// gives "Unit 5-C ".
					if((bool)(l_lunitnoto > (PBLong)new PBInt(0) | l_sunitnoto != new PBString(""))) {
						l_sproperr = l_sproperr + new PBString("-");
					}
					if((bool)(l_lunitnoto > (PBLong)new PBInt(0))) {
						l_sproperr = l_sproperr + PBSystemFunctions.String(l_lunitnoto);
					}
					if((bool)(l_sunitnoto != new PBString(""))) {
						l_sproperr = l_sproperr + l_sunitnoto;
					}
					l_sproperr = l_sproperr + new PBString(" ");
				}
				// The house part needs a nonzero house_no. The to-number is added after a dash
				// only when nonzero.
				if((bool)(l_lst_street > (PBLong)new PBInt(0) & (l_lhouseno != (PBLong)new PBInt(0)))) {
					l_sproperr = l_sproperr + PBSystemFunctions.String(l_lhouseno);
					if((bool)(l_shousenosuffix != new PBString(""))) {
						l_sproperr = l_sproperr + l_shousenosuffix;
					}
					if((bool)(l_lhouseno2 != (PBLong)new PBInt(0))) {
						l_sproperr = l_sproperr + new PBString("-") + PBSystemFunctions.String(l_lhouseno2);
					}
					// The to-suffix is added even when house_no_to is 0. For example, 12 with
					// to-suffix "B" gives "12B".
					if((bool)(l_shousenosuffix_to != new PBString(""))) {
						l_sproperr = l_sproperr + l_shousenosuffix_to;
					}
					l_sproperr = l_sproperr + new PBString(" ");
				}
				// Each block ends with a space, so trimming removes the last one. When no block
				// ran, for example because street_no is 0, the result stays "".
				l_sproperr = PBSystemFunctions.Trim(l_sproperr);
				return l_sproperr;
			}
		} else {
			// A query that fails or finds no row returns the initial empty string.
			return l_sproperr;
		}
	}

}
