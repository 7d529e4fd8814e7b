/*
 * Looks up a property in one of several external property systems from a street address, and
 * returns the matched identifier and how many rows matched. The address comes from either the s_
 * or the s_l_ fields of the input structure. a_prop_sys, a one-letter code, decides whether
 * of_connect_prop_sys is called and which branch queries that system over proptransobj. Branches
 * read through a fixed cursor, through a named DataWindow object, or through SQL built as text and
 * turned into a DataStore with SyntaxFromSQL and Create. Every branch that runs a query fills
 * s_ass_int_id, s_count and s_ass_id, and the C and G branches can also fill s_use. When
 * il_prop_connect is nonzero the structure is returned without any lookup.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__nvo_prop_rating_search : PBNonVisualObject
{
	#region Functions
	/// <summary>
	/// a_input supplies house number, street, street type and locality, and a_prop_sys is compared
	/// with single uppercase letters, so a lowercase code matches no branch.
	/// </summary>
	[ PBFunction("of_get_property_no_2", PBModifier.None, PBFunctionType.Function) ]
	public virtual c__st_rs_prop_retn of_get_property_no_2 (
		c__st_rs_addr_help a_input,
		PBString a_prop_sys) 
	{
		#region Local Variables
		//variable declarations
		PBDataStore lds_lookup = null;
		PBLong ll_ass_int_id = PBLong.DefaultValue;
		PBLong ll_get_ass_int_id = PBLong.DefaultValue;
		// ll_count is not reset before the S, F and Z loops, so they count up from its declared
		// default.
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_property_no = PBLong.DefaultValue;
		PBLong ll_ra_count = PBLong.DefaultValue;
		PBLong ll_pt_count = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBLong ll_row = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_rcount = PBLong.DefaultValue;
		PBInt li_house_no = PBInt.DefaultValue;
		PBInt li_pos = PBInt.DefaultValue;
		PBInt li_len = PBInt.DefaultValue;
		PBString ls_street = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_house_no = PBString.DefaultValue;
		PBString ls_street_like = PBString.DefaultValue;
		PBString ls_address = PBString.DefaultValue;
		PBString ls_str_no = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_from = PBString.DefaultValue;
		PBString ls_street_to = PBString.DefaultValue;
		PBString ls_type_char = PBString.DefaultValue;
		PBString ls_more = PBString.DefaultValue;
		PBString ls_scan = PBString.DefaultValue;
		PBString ls_char = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_land_use = PBString.DefaultValue;
		PBString ls_ass_id = PBString.DefaultValue;
		PBString ls_assessment_id = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_errors = PBString.DefaultValue;
		PBString ls_syntax = PBString.DefaultValue;
		PBString ls_council_name = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_prop_char;
		// Six-decimal holder for the numeric keys read in the C and G branches; it starts at 0, so
		// those branches report 0 when nothing is retrieved.
		PBDecimal ldc_get_assessment = new PBDecimal(0m, 6);
		PBBoolean lb_exclude = PBBoolean.DefaultValue;
		IPBValue[] lv_values;
		IntPtr lp_rtthis;
		DBCursor lc_mycur_b;
		DBCursor lc_mycur_a;
		DBCursor lc_mycur_za;
		DBCursor lc_mycur_zb;
		// The returned structure is created up front, so early returns and the unconnected path
		// still hand back a valid instance.
		c__st_rs_prop_retn lstr_rs_prop_retn = (c__st_rs_prop_retn) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));//structure instantiation
		c__db_connection_result lstr_db_connection_result = (c__db_connection_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));//structure instantiation
		#endregion Local Variables

		// A nonzero s_l_house_no selects all four s_l_ fields; otherwise all four s_ fields are
		// used, so house number, street, type and locality always come from the same set.
		if (a_input.s_l_house_no == 0){
			li_house_no = a_input.s_house_no;
			ls_street = a_input.s_street;
			ls_type = a_input.s_type;
			ls_locality = a_input.s_locality;
		} else {
			li_house_no = a_input.s_l_house_no;
			ls_street = a_input.s_l_street;
			ls_type = a_input.s_l_type;
			ls_locality = a_input.s_l_locality;
		}
		// * Figure out the type of property system we are working with
		if (!(PBSystemFunctions.IsNull(a_prop_sys) | a_prop_sys == "" | PBSystemFunctions.Upper(a_prop_sys) == "NONE")){
			lstr_db_connection_result = PBSystemFunctions.PBClone(of_connect_prop_sys());
			// ws_status is kept in the field il_prop_connect, and only a value of 0 lets the
			// lookup go ahead.
			il_prop_connect = lstr_db_connection_result.ws_status;
		}
		if (il_prop_connect == 0){
			// A zero house number is accepted only for codes C, G, Z, S, P, B, D, M and L; any
			// other code with no house number returns a zero result at once without querying.
			if (li_house_no == 0 & (a_prop_sys != "C" & a_prop_sys != "G" & a_prop_sys != "Z" &
				 a_prop_sys != "S" & a_prop_sys != "P" & a_prop_sys != "B" & a_prop_sys != "D" &
				 a_prop_sys != "M" & a_prop_sys != "L" )){
				lstr_rs_prop_retn.s_ass_int_id = 0;
				lstr_rs_prop_retn.s_count = 0;
				lstr_rs_prop_retn.s_ass_id = "";
				return lstr_rs_prop_retn;
			}
			// Every later branch test uses this copy of the code.
			ls_prop_char = a_prop_sys;
			if (ls_prop_char == "S")
			{
				// The cursor takes the house number as a string, so it is converted before
				// binding.
				ls_house_no = PBSystemFunctions.String(li_house_no);
				// The four values fill the gaps between the five SQL fragments in order: house,
				// street, street type, suburb, with exact equality on each.
				lc_mycur_b = new DBCursor("__DBVARPrefix_lc_mycur_b",
					new string[] {
						"      SELECT property_no    FROM merit_properties    WHERE house = ",
						"    AND street = ",
						"    AND street_type = ",
						"    AND suburb = ",
						"    " },
					new IPBValue[] { ls_house_no, ls_street, ls_type, ls_locality },
					proptransobj);
				lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				PBSQL.Open(lp_rtthis, lc_mycur_b);
				ls_more = "Y";
				ll_count = 0;
				// Fetches until SQLCode is nonzero, whether from end of data or from an error,
				// adding one to ll_count for each row read.
				while (ls_more == "Y")
				{
					lv_values = new IPBValue[] { ls_ass_id };
					PBSQL.Fetch(lp_rtthis, lc_mycur_b,
						new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.String },
						lv_values);
					ls_ass_id = (PBString) lv_values[0];
					if (proptransobj.SQLCode != 0)
					{
						ls_more = "N";
					}
					else
					{
						ll_count = ll_count + 1;
					}
				}
				PBSQL.Close(lp_rtthis, lc_mycur_b);
				// The id string read back from the fetches is converted to a number for
				// s_ass_int_id and also returned unchanged in s_ass_id.
				ll_ass_int_id = PBSystemFunctions.Long(ls_ass_id);
				lstr_rs_prop_retn.s_ass_int_id = ll_ass_int_id;
				lstr_rs_prop_retn.s_count = ll_count;
				lstr_rs_prop_retn.s_ass_id = ls_ass_id;
			}
			else if (ls_prop_char == "F")
			{
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				// The first two characters of the street value form a street_id range; for example
				// "42" gives "4200" to "4299", bound as strings.
				ls_str_no = PBSystemFunctions.Mid(ls_street, 1, 2);
				ls_street_from = ls_str_no + "00";
				ls_street_to = ls_str_no + "99";
				ls_street_type = ls_type;
				lc_mycur_a = new DBCursor("__DBVARPrefix_lc_mycur_a",
					new string[] {
						"      SELECT pr_street.description,pr_assessment.ass_internal_id,pr_assessment.land_use_id,pr_assessment.assessment_id    FROM pr_locality,pr_street,pr_assessment    WHERE pr_locality.locality_id = pr_street.locality_id    AND pr_street.street_id = pr_assessment.street_id    AND pr_locality.locality_desc = ",
						"    AND pr_street.street_id >= ",
						"    AND pr_street.street_id <= ",
						"    AND pr_assessment.house_number = ",
						" " },
					new IPBValue[] { ls_locality, ls_street_from, ls_street_to, li_house_no },
					proptransobj);
				lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				PBSQL.Open(lp_rtthis, lc_mycur_a);
				// * Look at street and street type too.
				ls_more = "Y";
				// Each row's address holds the street name followed by its type word, and the loop
				// checks these against the requested street and type.
				while (ls_more == "Y")
				{
					lv_values = new IPBValue[] { ls_address, ll_get_ass_int_id, ls_land_use, ls_assessment_id };
					PBSQL.Fetch(lp_rtthis, lc_mycur_a,
						new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
						new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String },
						lv_values);
					ls_address = (PBString) lv_values[0];
					ll_get_ass_int_id = (PBLong) lv_values[1];
					ls_land_use = (PBString) lv_values[2];
					ls_assessment_id = (PBString) lv_values[3];
					if (proptransobj.SQLCode != 0)
					{
						ls_more = "N";
					}
					else
					{
						li_len = (PBInt) PBSystemFunctions.Len(ls_land_use);
						// Rows whose land use code ends in P are skipped and neither counted nor
						// used.
						ls_char = PBSystemFunctions.Mid(ls_land_use, li_len, 1);
						if (ls_char != "P")
						{
							li_len = (PBInt) PBSystemFunctions.Len(ls_address);
							li_pos = (li_len + 1);
							ls_street_name = "";
							ls_type_char = "";
							ls_scan = "Y";
							// Scans from the last character back to the last space; for "MAIN
							// STREET" the space is at 5, so the type letter is "S" and the name is
							// "MAIN". With no space both stay empty.
							while (ls_scan == "Y")
							{
								li_pos = (li_pos - 1);
								if (li_pos < 1)
								{
									ls_scan = "N";
								}
								else
								{
									ls_char = PBSystemFunctions.Mid(ls_address, li_pos, 1);
									if (ls_char == " ")
									{
										ls_type_char = PBSystemFunctions.Mid(ls_address, li_pos + 1, 1);
										ls_street_name = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_address, 1, li_pos));
										ls_scan = "N";
									}
								}
							}
							// The name must equal ls_street exactly, and the type letter must
							// equal the first letter of the requested type.
							if (ls_street_name == ls_street)
							{
								ls_char = PBSystemFunctions.Mid(ls_street_type, 1, 1);
								if (ls_char == ls_type_char)
								{
									// Each match is counted and overwrites the ids, so when
									// several rows match, the last one fetched is returned.
									ll_count = ll_count + 1;
									ll_ass_int_id = ll_get_ass_int_id;
									ls_ass_id = ls_assessment_id;
								}
							}
						}
					}
				}
				PBSQL.Close(lp_rtthis, lc_mycur_a);
				lstr_rs_prop_retn.s_ass_int_id = ll_ass_int_id;
				lstr_rs_prop_retn.s_count = ll_count;
				lstr_rs_prop_retn.s_ass_id = ls_ass_id;
			}
			else if (ls_prop_char == "Z")
			{
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				// A null, blank or "-" type is treated as missing and only the street prefix is
				// matched; otherwise the pattern is street, a space, and the type's first letter,
				// as "Main","Road" gives "MAIN R%".
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_str_no = PBSystemFunctions.Upper(ls_street + "%");
				}
				else
				{
					ls_str_no = PBSystemFunctions.Upper(ls_street + " " + PBSystemFunctions.Mid(ls_type, 1, 1) + "%");
				}
				lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				// With no house number the cursor selects only assessments whose house number is
				// empty, null or 0, rather than every house in the street.
				if (li_house_no == 0)
				{
					lc_mycur_za = new DBCursor("__DBVARPrefix_lc_mycur_za",
						new string[] {
							"      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
							"    AND UPPER (s.description)like ",
							"    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)" },
						new IPBValue[] { ls_locality, ls_str_no },
						proptransobj);
					PBSQL.Open(lp_rtthis, lc_mycur_za);
					ls_more = "Y";
					while (ls_more == "Y")
					{
						lv_values = new IPBValue[] { ll_get_ass_int_id, ls_land_use, ls_assessment_id };
						PBSQL.Fetch(lp_rtthis, lc_mycur_za,
							new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
							new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String },
							lv_values);
						ll_get_ass_int_id = (PBLong) lv_values[0];
						ls_land_use = (PBString) lv_values[1];
						ls_assessment_id = (PBString) lv_values[2];
						if (proptransobj.SQLCode != 0)
						{
							ls_more = "N";
						}
						else
						{
							li_len = (PBInt) PBSystemFunctions.Len(ls_land_use);
							ls_char = PBSystemFunctions.Mid(ls_land_use, li_len, 1);
							if (ls_char != "P")
							{
								// Only rows whose land use does not end in P are counted, and the
								// internal id of the first such row is kept.
								ll_count = ll_count + 1;
								if (ll_count == 1)
								{
									ll_ass_int_id = ll_get_ass_int_id;
								}
							}
						}
					}
					PBSQL.Close(lp_rtthis, lc_mycur_za);
				}
				else
				{
					lc_mycur_zb = new DBCursor("__DBVARPrefix_lc_mycur_zb",
						new string[] {
							"      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
							"    AND UPPER (s.description)like ",
							"    AND a.house_number = ",
							" " },
						new IPBValue[] { ls_locality, ls_str_no, li_house_no },
						proptransobj);
					PBSQL.Open(lp_rtthis, lc_mycur_zb);
					ls_more = "Y";
					while (ls_more == "Y")
					{
						lv_values = new IPBValue[] { ll_get_ass_int_id, ls_land_use, ls_assessment_id };
						PBSQL.Fetch(lp_rtthis, lc_mycur_zb,
							new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
							new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String },
							lv_values);
						ll_get_ass_int_id = (PBLong) lv_values[0];
						ls_land_use = (PBString) lv_values[1];
						ls_assessment_id = (PBString) lv_values[2];
						if (proptransobj.SQLCode != 0)
						{
							ls_more = "N";
						}
						else
						{
							li_len = (PBInt) PBSystemFunctions.Len(ls_land_use);
							ls_char = PBSystemFunctions.Mid(ls_land_use, li_len, 1);
							if (ls_char != "P")
							{
								ll_count = ll_count + 1;
								if (ll_count == 1)
								{
									ll_ass_int_id = ll_get_ass_int_id;
								}
							}
						}
					}
					PBSQL.Close(lp_rtthis, lc_mycur_zb);
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_ass_int_id;
				lstr_rs_prop_retn.s_count = ll_count;
				// Here s_ass_id is the internal id as text, not the assessment_id column that was
				// fetched.
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_ass_int_id);
			}
			else if (ls_prop_char == "A")
			{
				lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
				lds_lookup.DataObject = "d_rs_get_aq_property";
				lds_lookup.SetTransObject(proptransobj);
				// The named DataWindow object takes house, street, type and locality as retrieval
				// arguments in that order.
				ll_rcount = lds_lookup.Retrieve(li_house_no, ls_street, ls_type, ls_locality);
				// One row or several both take the first row's pk_property; with no rows or a
				// failed retrieve the value stays at its default, and s_count reports RowCount.
				if (ll_rcount == 1)
				{
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "pk_property");
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "pk_property");
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else if (ls_prop_char == "C")
			{
				// * SQL statement constructed to retrieve relevant information
				// * from the database.
				if (PBSystemFunctions.IsNull(li_house_no))
				{
					li_house_no = 0;
				}
				// With a house number the street pattern gets a leading %, because the description
				// text starts with the number; for example house 12, "Main", "Road" gives "%Main
				// R%", and house 0 gives "Main R%".
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					if (li_house_no == 0)
					{
						ls_str_no = ls_street + "%";
					}
					else
					{
						ls_str_no = "%" + ls_street + "%";
					}
				}
				else
				{
					if (li_house_no == 0)
					{
						ls_str_no = ls_street + " " + PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
					}
					else
					{
						ls_str_no = "%" + ls_street + " " + PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
					}
				}
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				// Single quotes are doubled so the value stays inside the quoted SQL literal built
				// below.
				ls_str_no = c__f_global_replace.f_global_replace(ls_str_no, "'", "''");
				ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");
				ls_sql = "SELECT Propdesc1, Propdesc2, RatePayer1, PropNo_8_6 FROM View_MFRBS WHERE ";
				if (li_house_no != 0)
				{
					// The number must appear as its own token: at the start, between spaces,
					// before a hyphen, with a trailing A or B, or after a slash. The bracket
					// classes are SQL Server LIKE syntax.
					ls_sql = ls_sql + " (propdesc1 like '" + PBSystemFunctions.String(li_house_no) + " %' OR " + "propdesc1 like '% " + PBSystemFunctions.String(li_house_no) + " %' OR " + "propdesc1 like '%" + PBSystemFunctions.String(li_house_no) + "[-]%' OR " + "propdesc1 like '" + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR " + "propdesc1 like '%[/]" + PBSystemFunctions.String(li_house_no) + " %' OR " + "propdesc1 like '%[/]" + PBSystemFunctions.String(li_house_no) + "%' ) AND ";
				}
				ls_sql = ls_sql + "propdesc1 like '" + ls_str_no + "' AND " + "propdesc2 = '" + ls_locality + "'";
				// SyntaxFromSQL turns the SQL text into DataWindow syntax; if it reports errors, a
				// message box is shown and a zero result is returned.
				ls_syntax = proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_errors);
				if (PBSystemFunctions.Len(ls_errors) > 0)
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					lstr_rs_prop_retn.s_ass_int_id = 0;
					lstr_rs_prop_retn.s_count = 0;
					lstr_rs_prop_retn.s_ass_id = "";
					return lstr_rs_prop_retn;
				}
				else
				{
					ls_errors = "";
					lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
					// An error from Create is shown but does not stop the method; the retrieve
					// below still runs.
					lds_lookup.Create(ls_syntax, ref ls_errors);
					if (PBSystemFunctions.Len(ls_errors) > 0)
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					}
				}
				lds_lookup.SetTransObject(proptransobj);
				ll_rcount = lds_lookup.Retrieve();
				if (ll_rcount == 1)
				{
					ldc_get_assessment.AssignFrom(lds_lookup.GetItemNumber(1, "PropNo_8_6"));
					ls_str_no = lds_lookup.GetItemString(1, "propdesc1");
					if (li_house_no != 0)
					{
						// With exactly one row and a house number, s_use gets the description text
						// before the street name; for "12 MAIN ROAD" and street "MAIN", Pos gives
						// 4 and s_use is "12 ". Pos here is case sensitive against the stored
						// text.
						lstr_rs_prop_retn.s_use = PBSystemFunctions.Mid(ls_str_no, 1, PBSystemFunctions.Pos(ls_str_no, PBSystemFunctions.Upper(ls_street)) - 1);
					}
				}
				else
				{
					if (ll_rcount > 1)
					{
						ldc_get_assessment.AssignFrom(lds_lookup.GetItemNumber(1, "PropNo_8_6"));
					}
				}
				// The decimal key is cast to a long for s_ass_int_id and converted to text for
				// s_ass_id.
				lstr_rs_prop_retn.s_ass_int_id = (PBLong) ldc_get_assessment;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ldc_get_assessment);
			}
			else if (ls_prop_char == "P")
			{
				// Builds the street prefix pattern; unlike the C branch, no leading % is added
				// when a house number is given.
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_str_no = ls_street + "%";
				}
				else
				{
					ls_str_no = ls_street + " " + PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
				}
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				// of_stack_excludes runs before istr_ra_desc and istr_pt_desc are read, and the
				// rows are filtered only when either array has entries.
				of_stack_excludes();
				lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
				lds_lookup.DataObject = "d_rs_proclaim_prop_list";
				lds_lookup.SetTransObject(proptransobj);
				ll_rcount = lds_lookup.Retrieve(li_house_no, ls_str_no, ls_locality);
				ll_ra_count = PBSystemFunctions.UpperBound(istr_ra_desc);
				ll_pt_count = PBSystemFunctions.UpperBound(istr_pt_desc);
				if (ll_ra_count > 0 | ll_pt_count > 0)
				{
					ll_rows = lds_lookup.RowCount();
					ll_row = ll_rows + 1;
					// Walks from the last row up to row 1, so DeleteRow never shifts a row that
					// has not been checked yet.
					while (ll_row > 1)
					{
						ll_row = ll_row - 1;
						ll_address_ctr = (PBLong) lds_lookup.GetItemNumber(ll_row, "address_ctr");
						// Reads the status column of the current row from the primary buffer.
						ls_status = (PBString) ((PBExtObject) lds_lookup.Object)["status", new PBUInt((ushort) 1), new PBUnboundedLongArray(new PBLong[] { ll_row }), PBBoolean.True];
						lb_exclude = of_chk_if_excluded(ll_address_ctr);
						if (lb_exclude == false)
						{
							// A row of_chk_if_excluded does not exclude is still dropped unless
							// its status is C or F, so only those two statuses survive the filter.
							if (!(ls_status == "C" | ls_status == "F"))
							{
								lb_exclude = true;
							}
						}
						if (lb_exclude == true)
						{
							lds_lookup.DeleteRow(ll_row);
						}
					}
					// ResetUpdate clears the update flags and delete buffer, so the removed rows
					// are not sent to the database later.
					lds_lookup.ResetUpdate();
				}
				// Counts again after filtering, so the result reflects only the rows that were
				// kept.
				ll_rcount = lds_lookup.RowCount();
				if (ll_rcount == 1)
				{
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "property_no");
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "property_no");
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else if (ls_prop_char == "G")
			{
				// Sql statement constructed to retrieve relevant information
				// from the database
				if (PBSystemFunctions.IsNull(li_house_no))
				{
					li_house_no = 0;
				}
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					if (li_house_no == 0)
					{
						ls_str_no = ls_street + "%";
					}
					else
					{
						ls_str_no = "%" + ls_street + "%";
					}
				}
				else
				{
					if (li_house_no == 0)
					{
						ls_str_no = ls_street + " " + PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
					}
					else
					{
						ls_str_no = "%" + ls_street + " " + PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
					}
				}
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				// Unlike the C branch, quote doubling on the street pattern is skipped when it is
				// empty.
				if (ls_str_no != "")
				{
					ls_str_no = c__f_global_replace.f_global_replace(ls_str_no, "'", "''");
				}
				ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");
				ls_sql = "SELECT assess_property_address, assess_property_locality, assess_property_postcode, assess_number,assessment_id FROM assessment WHERE ";
				if (li_house_no != 0)
				{
					// Same token patterns as the C branch, plus a number with a trailing A or B
					// after a space anywhere in the address.
					ls_sql = ls_sql + " (assess_property_address like '" + PBSystemFunctions.String(li_house_no) + " %' OR " + "assess_property_address like '% " + PBSystemFunctions.String(li_house_no) + " %' OR " + "assess_property_address like '%" + PBSystemFunctions.String(li_house_no) + "[-]%' OR " + "assess_property_address like '" + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR " + "assess_property_address like '% " + PBSystemFunctions.String(li_house_no) + "[A-B] %' OR " + "assess_property_address like '%[/]" + PBSystemFunctions.String(li_house_no) + " %' OR " + "assess_property_address like '%[/]" + PBSystemFunctions.String(li_house_no) + "%' ) AND ";
				}
				ls_sql = ls_sql + "assess_property_address like '" + ls_str_no + "' AND " + "assess_property_locality = '" + ls_locality + "'";
				ls_syntax = proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_errors);
				if (PBSystemFunctions.Len(ls_errors) > 0)
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					lstr_rs_prop_retn.s_ass_int_id = 0;
					lstr_rs_prop_retn.s_count = 0;
					lstr_rs_prop_retn.s_ass_id = "";
					return lstr_rs_prop_retn;
				}
				else
				{
					ls_errors = "";
					lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
					lds_lookup.Create(ls_syntax, ref ls_errors);
					if (PBSystemFunctions.Len(ls_errors) > 0)
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					}
				}
				lds_lookup.SetTransObject(proptransobj);
				ll_rcount = lds_lookup.Retrieve();
				if (ll_rcount == 1)
				{
					ldc_get_assessment.AssignFrom(lds_lookup.GetItemNumber(1, "assess_number"));
					ls_str_no = lds_lookup.GetItemString(1, "assess_property_address");
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "assessment_id");
					if (li_house_no != 0)
					{
						// Here both sides are uppercased before Pos, so the street is found
						// regardless of letter case.
						lstr_rs_prop_retn.s_use = PBSystemFunctions.Mid(ls_str_no, 1, PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_str_no), PBSystemFunctions.Upper(ls_street)) - 1);
					}
				}
				else
				{
					if (ll_rcount > 1)
					{
						ldc_get_assessment.AssignFrom(lds_lookup.GetItemNumber(1, "assess_number"));
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "assessment_id");
					}
				}
				// The council name picks which value becomes s_ass_id: the assess_number key under
				// the first two names, the assessment_id column under the third.
				if (ls_council_name == "Southern Grampians Shire Council" || ls_council_name == "Central Coast Council")
				{
					lstr_rs_prop_retn.s_ass_int_id = (PBLong) ldc_get_assessment;
					lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
					lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ldc_get_assessment);
				}
				else
				{
					if (ls_council_name == "Mount Alexander Shire Council")
					{
						lstr_rs_prop_retn.s_ass_int_id = (PBLong) ldc_get_assessment;
						lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
						lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
					}
					else
					{
						// Otherwise the key is formatted as eight digits with leading zeros, as
						// 1234 gives "00001234", and s_ass_int_id is that text converted back to a
						// number, 1234.
						lstr_rs_prop_retn.s_ass_int_id = PBSystemFunctions.Long(PBSystemFunctions.String(ldc_get_assessment, "00000000"));
						lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
						lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ldc_get_assessment, "00000000");
					}
				}
			}
			else if (ls_prop_char == "V")
			{
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					// A missing type becomes empty, so the pattern built next is just "%" and
					// matches any type.
					ls_type = "";
				}
				// The type becomes its first letter plus %, as "Road" gives "R%", and the street
				// gets a trailing % as a prefix match.
				ls_type = PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				ls_street = ls_street + "%";
				lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
				lds_lookup.DataObject = "d_rs_authority_prop_list";
				lds_lookup.SetTransObject(proptransobj);
				// Retrieval arguments are house, street pattern, type pattern and uppercased
				// locality, in that order.
				ll_rcount = lds_lookup.Retrieve(li_house_no, ls_street, ls_type, ls_locality);
				if (ll_rcount == 1)
				{
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "pcl_num");
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "pcl_num");
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else if (ls_prop_char == "W")
			{
				// Same argument preparation as the V branch, but a different DataWindow object and
				// the ass_num column provide the result.
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_type = "";
				}
				ls_type = PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				ls_street = ls_street + "%";
				lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
				lds_lookup.DataObject = "d_rs_authority_prop_list_ass";
				lds_lookup.SetTransObject(proptransobj);
				ll_rcount = lds_lookup.Retrieve(li_house_no, ls_street, ls_type, ls_locality);
				if (ll_rcount == 1)
				{
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "ass_num");
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "ass_num");
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else if (ls_prop_char == "B")
			{
				// Quotes are doubled before % wildcards are added, so the wildcards themselves are
				// never doubled.
				ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");
				ls_type = c__f_global_replace.f_global_replace(ls_type, "'", "''");
				ls_street = c__f_global_replace.f_global_replace(ls_street, "'", "''");
				// The locality becomes a prefix match, as "St Kilda" gives "ST KILDA%".
				ls_locality = PBSystemFunctions.Upper(ls_locality) + "%";
				if (PBSystemFunctions.IsNull(li_house_no))
				{
					li_house_no = 0;
				}
				// With no type and no street any street matches; with a type but no street the
				// type can appear anywhere in the name; otherwise the pattern is the uppercased
				// street, a space, and the full uppercased type.
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_type = "";
					if (PBSystemFunctions.IsNull(ls_street) | ls_street == "")
					{
						ls_street_like = "%";
					}
					else
					{
						ls_street_like = PBSystemFunctions.Upper(ls_street) + "%";
					}
				}
				else
				{
					if (PBSystemFunctions.IsNull(ls_street) | ls_street == "")
					{
						ls_street_like = "%" + PBSystemFunctions.Upper(ls_type) + "%";
					}
					else
					{
						ls_street_like = PBSystemFunctions.Upper(ls_street) + " " + PBSystemFunctions.Upper(ls_type) + "%";
					}
				}
				if (a_prop_sys == "B")
				{
					ls_sql = "SELECT tpklpaprop FROM infodbo.property WHERE status in ('C','P') AND ";
				}
				else
				{
					ls_sql = "SELECT tpklpaprop FROM property WHERE status in ('C','P') AND ";
				}
				// House numbers are compared by equality here, with no pattern variants, and a
				// zero house number adds no house filter.
				if (li_house_no != 0)
				{
					ls_sql = ls_sql + " (house = " + PBSystemFunctions.String(li_house_no) + " ) AND ";
				}
				// Street and suburb are uppercased on the database side so they compare with the
				// uppercased patterns.
				ls_sql = ls_sql + "Upper(suburb) like '" + ls_locality + "' AND " + "Upper(street) like '" + ls_street_like + "'";
				ls_syntax = proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_errors);
				if (PBSystemFunctions.Len(ls_errors) > 0)
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					lstr_rs_prop_retn.s_ass_int_id = 0;
					lstr_rs_prop_retn.s_count = 0;
					lstr_rs_prop_retn.s_ass_id = "";
					return lstr_rs_prop_retn;
				}
				else
				{
					ls_errors = "";
					lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
					lds_lookup.Create(ls_syntax, ref ls_errors);
					if (PBSystemFunctions.Len(ls_errors) > 0)
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					}
				}
				lds_lookup.SetTransObject(proptransobj);
				// Retrieved rows are read by column name tpklpaprop; only the first row's value is
				// kept, and s_count gives the total.
				ldc_get_assessment.AssignFrom(new PBDecimal(0));
				ll_rcount = lds_lookup.Retrieve();
				if (ll_rcount == 1)
				{
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "tpklpaprop");
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, "tpklpaprop");
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else if (ls_prop_char == "D")
			{
				ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");
				ls_type = c__f_global_replace.f_global_replace(ls_type, "'", "''");
				ls_street = c__f_global_replace.f_global_replace(ls_street, "'", "''");
				ls_locality = PBSystemFunctions.Upper(ls_locality) + "%";
				if (PBSystemFunctions.IsNull(li_house_no))
				{
					li_house_no = 0;
				}
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_type = "";
					if (PBSystemFunctions.IsNull(ls_street) | ls_street == "")
					{
						ls_street_like = "%";
					}
					else
					{
						ls_street_like = PBSystemFunctions.Upper(ls_street) + "%";
					}
				}
				else
				{
					if (PBSystemFunctions.IsNull(ls_street) | ls_street == "")
					{
						ls_street_like = "%" + PBSystemFunctions.Upper(ls_type) + "%";
					}
					else
					{
						ls_street_like = PBSystemFunctions.Upper(ls_street) + " " + PBSystemFunctions.Upper(ls_type) + "%";
					}
				}
				// Joins address, street, suburb, the address-to-property link and property,
				// keeping property statuses C and P as the B branch does.
				ls_sql = "SELECT p.tpklpaprop as tpklpaprop from lpaaddr a " + "inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT " + "inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR " + "inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR " + "inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')\t" + "WHERE ";
				if (li_house_no != 0)
				{
					ls_sql = ls_sql + " (a.strhousnum = " + PBSystemFunctions.String(li_house_no) + " ) AND ";
				}
				ls_sql = ls_sql + "Upper(l.SUBURBNAME) like '" + ls_locality + "' AND " + "Upper(s.streetname) like '" + ls_street_like + "'";
				ls_syntax = proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_errors);
				if (PBSystemFunctions.Len(ls_errors) > 0)
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					lstr_rs_prop_retn.s_ass_int_id = 0;
					lstr_rs_prop_retn.s_count = 0;
					lstr_rs_prop_retn.s_ass_id = "";
					return lstr_rs_prop_retn;
				}
				else
				{
					ls_errors = "";
					lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
					lds_lookup.Create(ls_syntax, ref ls_errors);
					if (PBSystemFunctions.Len(ls_errors) > 0)
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					}
				}
				lds_lookup.SetTransObject(proptransobj);
				ldc_get_assessment.AssignFrom(new PBDecimal(0));
				ll_rcount = lds_lookup.Retrieve();
				if (ll_rcount == 1)
				{
					// The single selected column is read by its position, 1, rather than by name.
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, 1);
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, 1);
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else if (ls_prop_char == "M")
			{
				ls_locality = PBSystemFunctions.Upper(ls_locality) + "%";
				if (PBSystemFunctions.IsNull(li_house_no))
				{
					li_house_no = 0;
				}
				// A known type adds a space and its first letter before the wildcard, as
				// "Main","Road" gives "Main R%". Street names are compared without uppercasing.
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_street_like = ls_street + "%";
				}
				else
				{
					ls_type = PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
					ls_street_like = ls_street + " " + ls_type;
				}
				ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");
				ls_street_like = c__f_global_replace.f_global_replace(ls_street_like, "'", "''");
				ls_sql = "SELECT p.PropertyNumber as property_no FROM PR_Property p, PR_Suburb l, PR_Street s ";
				ls_sql = ls_sql + " WHERE p.StreetID = s.StreetID and \tp.SuburbID = l.SuburbID  AND ";
				if (li_house_no != 0)
				{
					// StreetNumber is text, so the number matches exactly, after a slash, with a
					// trailing A to D, or as either end of a hyphen range; for 12 this takes "12",
					// "3/12", "12B" and "10-12".
					ls_sql = ls_sql + " (p.StreetNumber = '" + PBSystemFunctions.String(li_house_no) + "' or (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and p.StreetNumber like '%/" + PBSystemFunctions.String(li_house_no) + "%') or ";
					ls_sql = ls_sql + " (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "[A-D]%') or ";
					ls_sql = ls_sql + " (p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "%' and ((p.StreetNumber like '%" + PBSystemFunctions.String(li_house_no) + "-%') or (p.StreetNumber like '%-" + PBSystemFunctions.String(li_house_no) + "%')))) AND ";
				}
				ls_sql = ls_sql + "Upper(l.Name) like '" + ls_locality + "' AND " + "s.Name like '" + ls_street_like + "'";
				ls_syntax = proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_errors);
				if (PBSystemFunctions.Len(ls_errors) > 0)
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					lstr_rs_prop_retn.s_ass_int_id = 0;
					lstr_rs_prop_retn.s_count = 0;
					lstr_rs_prop_retn.s_ass_id = "";
					return lstr_rs_prop_retn;
				}
				else
				{
					ls_errors = "";
					lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
					lds_lookup.Create(ls_syntax, ref ls_errors);
					if (PBSystemFunctions.Len(ls_errors) > 0)
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					}
				}
				lds_lookup.SetTransObject(proptransobj);
				ll_rcount = lds_lookup.Retrieve();
				if (ll_rcount == 1)
				{
					// The key is read as a string, and s_ass_int_id is its numeric conversion
					// while s_ass_id keeps the text.
					ls_str_no = lds_lookup.GetItemString(1, 1);
				}
				else
				{
					if (ll_rcount > 1)
					{
						ls_str_no = lds_lookup.GetItemString(1, 1);
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = PBSystemFunctions.Long(ls_str_no);
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = ls_str_no;
			}
			else if (ls_prop_char == "L")
			{
				ls_locality = PBSystemFunctions.Upper(ls_locality) + "%";
				if (PBSystemFunctions.IsNull(li_house_no))
				{
					li_house_no = 0;
				}
				// Street type is matched through the StreetType table on its own, so the street
				// pattern never includes the type; a missing type becomes "%".
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_street_like = ls_street + "%";
					ls_type = "%";
				}
				else
				{
					ls_type = PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
					ls_street_like = ls_street + "%";
				}
				ls_locality = c__f_global_replace.f_global_replace(ls_locality, "'", "''");
				ls_street_like = c__f_global_replace.f_global_replace(ls_street_like, "'", "''");
				ls_type = c__f_global_replace.f_global_replace(ls_type, "'", "''");
				ls_sql = "SELECT p.Property as property_no FROM propertys p, Localities l, Streets s, StreetType t ";
				ls_sql = ls_sql + " WHERE p.StreetID = s.ID and \ts.type = t.id and s.locality = l.ID  AND";
				// A nonzero house number must equal the from or to street number. A zero one
				// requires both to be null, so only properties without a street number match.
				if (li_house_no != 0)
				{
					ls_sql = ls_sql + " ((p.Streetnofrom = '" + PBSystemFunctions.String(li_house_no) + "' ) OR (p.Streetnoto = '" + PBSystemFunctions.String(li_house_no) + "') ) AND ";
				}
				else
				{
					ls_sql = ls_sql + " (p.Streetnofrom is null and p.streetnoto is null ) AND ";
				}
				ls_sql = ls_sql + "Upper(l.Locality) like '" + ls_locality + "' AND " + "s.Name like '" + ls_street_like + "' AND t.Type like '" + ls_type + "'";
				ls_syntax = proptransobj.SyntaxFromSQL(ls_sql, "Style(Type=Form)", ref ls_errors);
				if (PBSystemFunctions.Len(ls_errors) > 0)
				{
					Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					lstr_rs_prop_retn.s_ass_int_id = 0;
					lstr_rs_prop_retn.s_count = 0;
					lstr_rs_prop_retn.s_ass_id = "";
					return lstr_rs_prop_retn;
				}
				else
				{
					ls_errors = "";
					lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
					lds_lookup.Create(ls_syntax, ref ls_errors);
					if (PBSystemFunctions.Len(ls_errors) > 0)
					{
						Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", ls_errors);
					}
				}
				lds_lookup.SetTransObject(proptransobj);
				ll_rcount = lds_lookup.Retrieve();
				if (ll_rcount == 1)
				{
					ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, 1);
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = (PBLong) lds_lookup.GetItemNumber(1, 1);
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else if (ls_prop_char == "X")
			{
				// Same pattern building as the P branch, but no exclusion filtering is done on the
				// rows.
				if (PBSystemFunctions.IsNull(ls_type) | ls_type == "-" | PBSystemFunctions.Trim(ls_type) == "")
				{
					ls_str_no = ls_street + "%";
				}
				else
				{
					ls_str_no = ls_street + " " + PBSystemFunctions.Mid(ls_type, 1, 1) + "%";
				}
				ls_locality = PBSystemFunctions.Upper(ls_locality);
				lds_lookup = (PBDataStore) this.CreateInstance(typeof(PBDataStore));
				lds_lookup.DataObject = "d_rs_magiq_prop_list";
				lds_lookup.SetTransObject(proptransobj);
				ll_rcount = lds_lookup.Retrieve(li_house_no, ls_str_no, ls_locality);
				if (ll_rcount == 1)
				{
					// assessment_id is read as text and converted to a number; the returned
					// s_ass_id is that number converted back to text.
					ll_property_no = PBSystemFunctions.Long(lds_lookup.GetItemString(1, "assessment_id"));
				}
				else
				{
					if (ll_rcount > 1)
					{
						ll_property_no = PBSystemFunctions.Long(lds_lookup.GetItemString(1, "assessment_id"));
					}
				}
				lstr_rs_prop_retn.s_ass_int_id = ll_property_no;
				lstr_rs_prop_retn.s_count = lds_lookup.RowCount();
				lstr_rs_prop_retn.s_ass_id = PBSystemFunctions.String(ll_property_no);
			}
			else
			{
				// Any other code runs no query and returns the local id, count and id string as
				// they stand.
				lstr_rs_prop_retn.s_ass_int_id = ll_ass_int_id;
				lstr_rs_prop_retn.s_count = ll_count;
				lstr_rs_prop_retn.s_ass_id = ls_ass_id;
			}
		}
		// When il_prop_connect is nonzero, the freshly created structure is returned without any
		// field set.
		return lstr_rs_prop_retn;
	}
	#endregion Functions
}
