/*
 * Looks up a property by address in one of several property systems, chosen by the one-letter code
 * a_prop_sys, and returns the matched identifier, the number of matches and an identifier string.
 * It takes its address (house number, street, street type and locality) from one of two field sets
 * in the input and normalises street and locality with two helper functions. It then branches on
 * the code. Some branches open embedded SQL cursors over pr_locality, pr_street and pr_assessment
 * and count the matches row by row. Others retrieve through a named DataWindow object, or build a
 * SELECT at run time with SyntaxFromSQL and Create. Every query runs on the instance transaction
 * proptransobj, and of_sql_quote escapes the text that is spliced into built SQL.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__oblelix : PBNonVisualObject
{
	/// <summary>
	/// Handles the codes F, Z, A, C, P, G, V and X; any other code falls through to the last else
	/// and returns the untouched default values. When several rows match, most branches report the
	/// first row's identifier and put the total in s_count, so a caller can spot an ambiguous
	/// address by s_count being greater than 1. A failed SQL build in branch C or G shows a message
	/// box and returns 0, 0 and an empty string.
	/// </summary>
	[PBFunction("of_get_property_no", PBModifier.Private, PBFunctionType.Function)]
	private c__st_rs_prop_retn of_get_property_no(c__st_rs_addr_help a_input, PBString a_prop_sys)
	{
		c__st_rs_prop_retn lst_retn = null;
		PBDataStore o_ds_prop = null;
		PBLong l_pk_property = PBLong.DefaultValue;
		PBLong l_cnt = PBLong.DefaultValue;
		PBLong l_ass_int_id = PBLong.DefaultValue;
		PBLong l_prop_no = PBLong.DefaultValue;
		PBInt i_int_house_no = PBInt.DefaultValue;
		PBInt i_temp_i = PBInt.DefaultValue;
		PBInt i_str_pos = PBInt.DefaultValue;
		PBString s_type = PBString.DefaultValue;
		PBString s_locality = PBString.DefaultValue;
		PBString s_locality_name = PBString.DefaultValue;
		PBString s_street_short_cut = PBString.DefaultValue;
		PBString s_search_street_from = PBString.DefaultValue;
		PBString s_search_street_to = PBString.DefaultValue;
		PBString s_street_rbrk = PBString.DefaultValue;
		PBString s_LUC_landuse_id = PBString.DefaultValue;
		PBString s_ass_id = PBString.DefaultValue;
		PBString s_assessment_id = PBString.DefaultValue;
		PBString s_more_recs = PBString.DefaultValue;
		PBString s_strtemp = PBString.DefaultValue;
		PBString s_char = PBString.DefaultValue;
		PBString s_syntax_dsb = PBString.DefaultValue;
		PBString s_syntax_err = PBString.DefaultValue;
		PBString s_syntax = PBString.DefaultValue;
		PBString s_contname = PBString.DefaultValue;
		// Six-decimal holder for the property number read in branches C and G; it stays 0 when no
		// row is retrieved.
		PBDecimal dec_prop_no = new PBDecimal(0m, 6);
		// The result is created through the current session, so any field a branch does not set
		// keeps its default.
		lst_retn = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
		DBCursor lc_mycur_a = null;
		DBCursor lc_mycur_za = null;
		DBCursor lc_mycur_zb = null;
		// A zero s_l_house_no selects the primary address fields; any other value selects the s_l_
		// address set, including its street, type and locality.
		if (a_input.s_l_house_no == 0)
		{
			i_int_house_no = a_input.s_house_no;
			s_street_short_cut = a_input.s_street;
			s_type = a_input.s_type;
			s_locality = a_input.s_locality;
		}
		else
		{
			i_int_house_no = a_input.s_l_house_no;
			s_street_short_cut = a_input.s_l_street;
			s_type = a_input.s_l_type;
			s_locality = a_input.s_l_locality;
		}
		// Only codes C, G, Z and P may search without a house number; every other code with a zero
		// number returns a zero count at once and runs no query.
		if (i_int_house_no == 0 && ((a_prop_sys != "C") && (a_prop_sys != "G") && (a_prop_sys != "Z")) && (a_prop_sys != "P"))
		{
			lst_retn.s_ass_int_id = 0;
			lst_retn.s_count = 0;
			lst_retn.s_ass_id = "";
			return lst_retn;
		}
		// s_street_rbrk is the street text that later branches compare against or use as a LIKE
		// prefix. s_locality_name is the locality text that most branches upper-case before
		// binding it.
		s_street_rbrk = c__f_rs_get_str_name.f_rs_get_str_name(s_street_short_cut);
		s_locality_name = c__f_rs_get_str_locality.f_rs_get_str_locality(s_locality);
		if (a_prop_sys == "F")
		{
			s_locality = PBSystemFunctions.Upper(s_locality_name);
			// The first two characters of the street short cut give a street_id range. For
			// example, "12" gives s_search_street_to "1200" and s_search_street_from "1299", and
			// the query binds them as the lower and upper bound in that order.
			s_search_street_from = PBSystemFunctions.Mid(s_street_short_cut, 1, 2);
			s_search_street_to = (s_search_street_from + "00");
			s_search_street_from += "99";
			lc_mycur_a = new DBCursor("__DBVARPrefix_lc_mycur_a", new string[] {"      SELECT pr_street.description,pr_assessment.ass_internal_id,pr_assessment.land_use_id,pr_assessment.assessment_id    FROM pr_locality,pr_street,pr_assessment    WHERE pr_locality.locality_id = pr_street.locality_id    AND pr_street.street_id = pr_assessment.street_id    AND pr_locality.locality_desc = ", "    AND pr_street.street_id >= ", "    AND pr_street.street_id <= ", "    AND pr_assessment.house_number = ", " "}, new IPBValue[] {s_locality, s_search_street_to, s_search_street_from, i_int_house_no}, proptransobj);
			if (lc_mycur_a == null)
			{
				lc_mycur_a = new DBCursor("__DBVARPrefix_lc_mycur_a", new string[] {"      SELECT pr_street.description,pr_assessment.ass_internal_id,pr_assessment.land_use_id,pr_assessment.assessment_id    FROM pr_locality,pr_street,pr_assessment    WHERE pr_locality.locality_id = pr_street.locality_id    AND pr_street.street_id = pr_assessment.street_id    AND pr_locality.locality_desc = ", "    AND pr_street.street_id >= ", "    AND pr_street.street_id <= ", "    AND pr_assessment.house_number = ", " "}, new IPBValue[] {s_locality, s_search_street_to, s_search_street_from, i_int_house_no}, proptransobj);
			}
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_a);
			s_more_recs = "Y";
			// Rows are fetched until SQLCode turns non-zero, which covers both the end of the data
			// and a fetch error.
			while (s_more_recs == "Y")
			{
				// The INTO array is rebuilt on each pass from the current variables; the fetched
				// values are copied back out of it straight after the fetch.
				IPBValue[] v_into_a = new IPBValue[] {s_contname, l_ass_int_id, s_LUC_landuse_id, s_assessment_id};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_a, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String}, v_into_a);
				s_contname = ((PBString)v_into_a[0]);
				l_ass_int_id = ((PBLong)v_into_a[1]);
				s_LUC_landuse_id = ((PBString)v_into_a[2]);
				s_assessment_id = ((PBString)v_into_a[3]);
				if (proptransobj.SQLCode != 0)
				{
					s_more_recs = "N";
				}
				else
				{
					// Rows whose land_use_id ends in "P" are skipped and never counted. The
					// continue goes back to the loop test, where s_more_recs is still "Y".
					i_str_pos = (int)PBSystemFunctions.Len(s_LUC_landuse_id);
					s_strtemp = PBSystemFunctions.Mid(s_LUC_landuse_id, (int)i_str_pos, 1);
					if (s_strtemp == "P")
					{
						continue;
					}
					// Scans the street description backwards to find its last space. s_syntax
					// takes the first letter of the final word, and s_syntax_dsb takes the trimmed
					// text before that space. For example, "MAIN ST" gives s_syntax_dsb "MAIN" and
					// s_syntax "S". With no space, both stay empty.
					i_temp_i = ((int)PBSystemFunctions.Len(s_contname) + 1);
					s_syntax = "";
					s_syntax_dsb = "";
					s_strtemp = "Y";
					while (s_strtemp == "Y")
					{
						i_temp_i -= 1;
						if (i_temp_i < 1)
						{
							s_strtemp = "N";
						}
						else
						{
							s_char = PBSystemFunctions.Mid(s_contname, (int)i_temp_i, 1);
							if (s_char == " ")
							{
								s_syntax = PBSystemFunctions.Mid(s_contname, (int)i_temp_i + 1, 1);
								s_syntax_dsb = PBSystemFunctions.Trim(PBSystemFunctions.Mid(s_contname, 1, (int)i_temp_i));
								s_strtemp = "N";
							}
						}
					}
					// A row counts only when its street part equals s_street_rbrk and its suffix
					// initial equals the first letter of s_type. Every match overwrites
					// l_pk_property and s_ass_id, so the last matching row is the one reported.
					if (s_syntax_dsb == s_street_rbrk)
					{
						s_char = PBSystemFunctions.Mid(s_type, 1, 1);
						if (s_char == s_syntax)
						{
							l_cnt += 1;
							l_pk_property = l_ass_int_id;
							s_ass_id = s_assessment_id;
						}
					}
				}
			}
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_a);
			lst_retn.s_ass_int_id = l_pk_property;
			lst_retn.s_count = l_cnt;
			lst_retn.s_ass_id = s_ass_id;
		}
		else
		{
			if (a_prop_sys == "Z")
			{
				// For branch Z the LIKE pattern is the upper-cased street, plus a space and the
				// type's first letter when a type is given. For example, street "Main" and type
				// "Road" give "MAIN R%", and a blank or "-" type gives "MAIN%".
				s_locality = PBSystemFunctions.Upper(s_locality_name);
				if (PBSystemFunctions.IsNull(s_type) || (s_type == "-") || (PBSystemFunctions.Trim(s_type) == ""))
				{
					s_search_street_from = PBSystemFunctions.Upper(s_street_rbrk + "%");
				}
				else
				{
					s_search_street_from = PBSystemFunctions.Upper(s_street_rbrk + " " + PBSystemFunctions.Mid(s_type, 1, 1) + "%");
				}
				// A zero house number searches for street-only assessments whose house_number is
				// empty, null or 0. Otherwise cursor zb matches the exact number.
				if (i_int_house_no == 0)
				{
					lc_mycur_za = new DBCursor("__DBVARPrefix_lc_mycur_za", new string[] {"      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"}, new IPBValue[] {s_locality, s_search_street_from}, proptransobj);
					if (lc_mycur_za == null)
					{
						lc_mycur_za = new DBCursor("__DBVARPrefix_lc_mycur_za", new string[] {"      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"}, new IPBValue[] {s_locality, s_search_street_from}, proptransobj);
					}
					PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_za);
					s_more_recs = "Y";
					while (s_more_recs == "Y")
					{
						IPBValue[] v_into_za = new IPBValue[] {l_ass_int_id, s_LUC_landuse_id, s_assessment_id};
						PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_za, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String}, v_into_za);
						l_ass_int_id = ((PBLong)v_into_za[0]);
						s_LUC_landuse_id = ((PBString)v_into_za[1]);
						s_assessment_id = ((PBString)v_into_za[2]);
						if (proptransobj.SQLCode != 0)
						{
							s_more_recs = "N";
						}
						else
						{
							i_str_pos = (int)PBSystemFunctions.Len(s_LUC_landuse_id);
							s_strtemp = PBSystemFunctions.Mid(s_LUC_landuse_id, (int)i_str_pos, 1);
							if (s_strtemp == "P")
							{
								continue;
							}
							// Counts every row that is not a "P" land use and keeps the internal
							// id of the first one only.
							l_cnt += 1;
							if (l_cnt == 1)
							{
								l_pk_property = l_ass_int_id;
							}
						}
					}
					PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_za);
				}
				else
				{
					lc_mycur_zb = new DBCursor("__DBVARPrefix_lc_mycur_zb", new string[] {"      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND a.house_number = ", " "}, new IPBValue[] {s_locality, s_search_street_from, i_int_house_no}, proptransobj);
					if (lc_mycur_zb == null)
					{
						lc_mycur_zb = new DBCursor("__DBVARPrefix_lc_mycur_zb", new string[] {"      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ", "    AND UPPER (s.description)like ", "    AND a.house_number = ", " "}, new IPBValue[] {s_locality, s_search_street_from, i_int_house_no}, proptransobj);
					}
					PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_zb);
					s_more_recs = "Y";
					while (s_more_recs == "Y")
					{
						IPBValue[] v_into_zb = new IPBValue[] {l_ass_int_id, s_LUC_landuse_id, s_assessment_id};
						PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_zb, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String}, v_into_zb);
						l_ass_int_id = ((PBLong)v_into_zb[0]);
						s_LUC_landuse_id = ((PBString)v_into_zb[1]);
						s_assessment_id = ((PBString)v_into_zb[2]);
						if (proptransobj.SQLCode != 0)
						{
							s_more_recs = "N";
						}
						else
						{
							i_str_pos = (int)PBSystemFunctions.Len(s_LUC_landuse_id);
							s_strtemp = PBSystemFunctions.Mid(s_LUC_landuse_id, (int)i_str_pos, 1);
							if (s_strtemp == "P")
							{
								continue;
							}
							l_cnt += 1;
							if (l_cnt == 1)
							{
								l_pk_property = l_ass_int_id;
							}
						}
					}
					PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycur_zb);
				}
				lst_retn.s_ass_int_id = l_pk_property;
				lst_retn.s_count = l_cnt;
				// In this branch s_ass_id is the internal id formatted as text, not the
				// assessment_id column.
				lst_retn.s_ass_id = PBSystemFunctions.String(l_pk_property);
			}
			else
			{
				if (a_prop_sys == "A")
				{
					// Branch A retrieves through a stored DataWindow object. It passes the raw
					// s_locality value from the input, not the upper-cased locality name that
					// other branches use.
					o_ds_prop = (PBDataStore)CreateInstance(typeof(PBDataStore));
					o_ds_prop.DataObject = new PBString("d_sr_get_aq_property");
					o_ds_prop.SetTransObject(proptransobj);
					l_prop_no = o_ds_prop.Retrieve(i_int_house_no, new PBAny[] {s_street_rbrk, s_type, s_locality});
					// One row and several rows both take row 1. Zero rows or a failed Retrieve (a
					// negative result) leave l_ass_int_id at its default, and s_count then reports
					// RowCount.
					if (l_prop_no == 1)
					{
						l_ass_int_id = (PBLong)o_ds_prop.GetItemNumber(1, "pk_property");
					}
					else
					{
						if (l_prop_no > 1)
						{
							l_ass_int_id = (PBLong)o_ds_prop.GetItemNumber(1, "pk_property");
						}
					}
					lst_retn.s_ass_int_id = l_ass_int_id;
					lst_retn.s_count = o_ds_prop.RowCount();
					lst_retn.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
				}
				else
				{
					if (a_prop_sys == "C")
					{
						// A null house number is treated as 0, so the number filter below is left
						// out.
						if (PBSystemFunctions.IsNull(i_int_house_no))
						{
							i_int_house_no = 0;
						}
						// With a house number, the street pattern gets a leading % because the
						// number comes first in the description. Without one, the description must
						// start with the street. For example, street "Main", type "Road" and
						// number 12 give "%Main R%", and number 0 gives "Main R%".
						if (PBSystemFunctions.IsNull(s_type) || (s_type == "-") || (PBSystemFunctions.Trim(s_type) == ""))
						{
							if (i_int_house_no == 0)
							{
								s_search_street_from = s_street_rbrk + "%";
							}
							else
							{
								s_search_street_from = "%" + s_street_rbrk + "%";
							}
						}
						else
						{
							if (i_int_house_no == 0)
							{
								s_search_street_from = s_street_rbrk + " " + PBSystemFunctions.Mid(s_type, 1, 1) + "%";
							}
							else
							{
								s_search_street_from = "%" + s_street_rbrk + " " + PBSystemFunctions.Mid(s_type, 1, 1) + "%";
							}
						}
						s_locality = PBSystemFunctions.Upper(s_locality_name);
						s_syntax_dsb = "SELECT Propdesc1, Propdesc2, RatePayer1, PropNo_8_6 FROM View_MFRBS WHERE ";
						if (i_int_house_no != 0)
						{
							// Adds six LIKE alternatives for the house number, using bracket
							// classes for the hyphen, the A–B letters and the slash. For 12 they
							// are '12 %', '% 12 %', '%12[-]%', '12[A-B] %', '%[/]12 %' and
							// '%[/]12%'. The number is numeric text, so it is not quoted.
							s_syntax_dsb = s_syntax_dsb + (" (propdesc1 like '" + PBSystemFunctions.String(i_int_house_no) + " %' OR " + "propdesc1 like '% " + PBSystemFunctions.String(i_int_house_no) + " %' OR " + "propdesc1 like '%" + PBSystemFunctions.String(i_int_house_no) + "[-]%' OR " + "propdesc1 like '" + PBSystemFunctions.String(i_int_house_no) + "[A-B] %' OR " + "propdesc1 like '%[/]" + PBSystemFunctions.String(i_int_house_no) + " %' OR " + "propdesc1 like '%[/]" + PBSystemFunctions.String(i_int_house_no) + "%' ) AND ");
						}
						// Both values pass through of_sql_quote, because they are spliced straight
						// into the SQL text rather than bound as parameters.
						s_syntax_dsb = s_syntax_dsb + ("propdesc1 like '" + of_sql_quote(s_search_street_from) + "' AND " + "propdesc2 = '" + of_sql_quote(s_locality) + "'");
						// SyntaxFromSQL turns the SELECT into DataWindow source in form style. Any
						// error text stops the branch with a message box and an empty result.
						s_syntax = proptransobj.SyntaxFromSQL(s_syntax_dsb, new PBString("Style(Type=Form)"), ref s_syntax_err);
						if (PBSystemFunctions.Len(s_syntax_err) > 0)
						{
							Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), s_syntax_err);
							lst_retn.s_ass_int_id = 0;
							lst_retn.s_count = 0;
							lst_retn.s_ass_id = "";
							return lst_retn;
						}
						else
						{
							s_syntax_err = "";
							o_ds_prop = (PBDataStore)CreateInstance(typeof(PBDataStore));
							// A Create error is shown, but execution still goes on to
							// SetTransObject and Retrieve.
							o_ds_prop.Create(s_syntax, ref s_syntax_err);
							if (PBSystemFunctions.Len(s_syntax_err) > 0)
							{
								Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), s_syntax_err);
							}
						}
						o_ds_prop.SetTransObject(proptransobj);
						l_prop_no = o_ds_prop.Retrieve();
						if (l_prop_no == 1)
						{
							// With exactly one row and a house number, s_use is the part of
							// propdesc1 before the first place the upper-cased street appears. Pos
							// is case-sensitive here, so for "12A MAIN ROAD" and street "Main" it
							// finds position 5, and s_use becomes "12A ".
							dec_prop_no.AssignFrom(o_ds_prop.GetItemNumber(1, "PropNo_8_6"));
							s_search_street_from = o_ds_prop.GetItemString(1, "propdesc1");
							if (i_int_house_no != 0)
							{
								lst_retn.s_use = PBSystemFunctions.Mid(s_search_street_from, 1, PBSystemFunctions.Pos(s_search_street_from, PBSystemFunctions.Upper(s_street_rbrk)) - 1);
							}
						}
						else
						{
							if (l_prop_no > 1)
							{
								dec_prop_no.AssignFrom(o_ds_prop.GetItemNumber(1, "PropNo_8_6"));
							}
						}
						// The six-decimal property number is cast to a long for s_ass_int_id and
						// formatted with String for s_ass_id.
						lst_retn.s_ass_int_id = (PBLong)dec_prop_no;
						lst_retn.s_count = o_ds_prop.RowCount();
						lst_retn.s_ass_id = PBSystemFunctions.String(dec_prop_no);
					}
					else
					{
						if (a_prop_sys == "P")
						{
							// Branch P always anchors the street at the start of the pattern,
							// whether or not a house number is given.
							if (PBSystemFunctions.IsNull(s_type) || (s_type == "-") || (PBSystemFunctions.Trim(s_type) == ""))
							{
								s_search_street_from = s_street_rbrk + "%";
							}
							else
							{
								s_search_street_from = s_street_rbrk + " " + PBSystemFunctions.Mid(s_type, 1, 1) + "%";
							}
							s_locality = PBSystemFunctions.Upper(s_locality_name);
							o_ds_prop = (PBDataStore)CreateInstance(typeof(PBDataStore));
							o_ds_prop.DataObject = new PBString("d_sr_proclaim_prop_list");
							o_ds_prop.SetTransObject(proptransobj);
							// The house number goes in as the first retrieval argument, followed
							// by the street pattern and the upper-cased locality.
							l_prop_no = o_ds_prop.Retrieve(i_int_house_no, new PBAny[] {s_search_street_from, s_locality});
							if (l_prop_no == 1)
							{
								l_ass_int_id = (PBLong)o_ds_prop.GetItemNumber(1, "property_no");
							}
							else
							{
								if (l_prop_no > 1)
								{
									l_ass_int_id = (PBLong)o_ds_prop.GetItemNumber(1, "property_no");
								}
							}
							lst_retn.s_ass_int_id = l_ass_int_id;
							lst_retn.s_count = o_ds_prop.RowCount();
							lst_retn.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
						}
						else
						{
							if (a_prop_sys == "G")
							{
								if (PBSystemFunctions.IsNull(i_int_house_no))
								{
									i_int_house_no = 0;
								}
								if (PBSystemFunctions.IsNull(s_type) || (s_type == "-") || (PBSystemFunctions.Trim(s_type) == ""))
								{
									if (i_int_house_no == 0)
									{
										s_search_street_from = s_street_rbrk + "%";
									}
									else
									{
										s_search_street_from = "%" + s_street_rbrk + "%";
									}
								}
								else
								{
									if (i_int_house_no == 0)
									{
										s_search_street_from = s_street_rbrk + " " + PBSystemFunctions.Mid(s_type, 1, 1) + "%";
									}
									else
									{
										s_search_street_from = "%" + s_street_rbrk + " " + PBSystemFunctions.Mid(s_type, 1, 1) + "%";
									}
								}
								s_locality = PBSystemFunctions.Upper(s_locality_name);
								// Branch G builds the same kind of query against the assessment
								// table. Its [A-B] alternative starts with '% ' and so needs a
								// space before the number. Unlike branch C, the s_use lookup
								// upper-cases the address before the Pos search.
								s_syntax_dsb = "SELECT assess_property_address, assess_property_locality, assess_property_postcode, assess_number FROM assessment WHERE ";
								if (i_int_house_no != 0)
								{
									s_syntax_dsb = s_syntax_dsb + (" (assess_property_address like '" + PBSystemFunctions.String(i_int_house_no) + " %' OR " + "assess_property_address like '% " + PBSystemFunctions.String(i_int_house_no) + " %' OR " + "assess_property_address like '%" + PBSystemFunctions.String(i_int_house_no) + "[-]%' OR " + "assess_property_address like '% " + PBSystemFunctions.String(i_int_house_no) + "[A-B] %' OR " + "assess_property_address like '%[/]" + PBSystemFunctions.String(i_int_house_no) + " %' OR " + "assess_property_address like '%[/]" + PBSystemFunctions.String(i_int_house_no) + "%' ) AND ");
								}
								s_syntax_dsb = s_syntax_dsb + ("assess_property_address like '" + of_sql_quote(s_search_street_from) + "' AND " + "assess_property_locality = '" + of_sql_quote(s_locality) + "'");
								s_syntax = proptransobj.SyntaxFromSQL(s_syntax_dsb, new PBString("Style(Type=Form)"), ref s_syntax_err);
								if (PBSystemFunctions.Len(s_syntax_err) > 0)
								{
									Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), s_syntax_err);
									lst_retn.s_ass_int_id = 0;
									lst_retn.s_count = 0;
									lst_retn.s_ass_id = "";
									return lst_retn;
								}
								else
								{
									s_syntax_err = "";
									o_ds_prop = (PBDataStore)CreateInstance(typeof(PBDataStore));
									o_ds_prop.Create(s_syntax, ref s_syntax_err);
									if (PBSystemFunctions.Len(s_syntax_err) > 0)
									{
										Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Property Integration Error"), s_syntax_err);
									}
								}
								o_ds_prop.SetTransObject(proptransobj);
								l_prop_no = o_ds_prop.Retrieve();
								if (l_prop_no == 1)
								{
									dec_prop_no.AssignFrom(o_ds_prop.GetItemNumber(1, "assess_number"));
									s_search_street_from = o_ds_prop.GetItemString(1, "assess_property_address");
									if (i_int_house_no != 0)
									{
										lst_retn.s_use = PBSystemFunctions.Mid(s_search_street_from, 1, PBSystemFunctions.Pos(PBSystemFunctions.Upper(s_search_street_from), PBSystemFunctions.Upper(s_street_rbrk)) - 1);
									}
								}
								else
								{
									if (l_prop_no > 1)
									{
										dec_prop_no.AssignFrom(o_ds_prop.GetItemNumber(1, "assess_number"));
									}
								}
								// The Customer value from the APPLICATION section of the ini file,
								// with an empty default, decides how the number is reported. Two
								// customer values leave it unformatted. The third value builds
								// s_ass_id from l_ass_int_id, which this branch never assigns.
								s_syntax_dsb = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));
								s_contname = s_syntax_dsb;
								if (s_contname == "Northbrook Regional Authority")
								{
									lst_retn.s_ass_int_id = (PBLong)dec_prop_no;
									lst_retn.s_count = o_ds_prop.RowCount();
									lst_retn.s_ass_id = PBSystemFunctions.String(dec_prop_no);
								}
								else
								{
									if ((s_contname == "Eastvale Regional Authority") || (s_contname == "Westmere Regional Authority"))
									{
										lst_retn.s_ass_int_id = (PBLong)dec_prop_no;
										lst_retn.s_count = o_ds_prop.RowCount();
										lst_retn.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
									}
									else
									{
										// Any other customer value, including the empty default,
										// formats the number as eight zero-padded digits. For
										// example, 1234 becomes "00001234" for s_ass_id and
										// converts back to 1234 for s_ass_int_id.
										lst_retn.s_ass_int_id = PBSystemFunctions.Long(PBSystemFunctions.String(dec_prop_no, "00000000"));
										lst_retn.s_count = o_ds_prop.RowCount();
										lst_retn.s_ass_id = PBSystemFunctions.String(dec_prop_no, "00000000");
									}
								}
							}
							else
							{
								if (a_prop_sys == "V")
								{
									// A blank or "-" type becomes empty, so the type pattern is
									// just "%" and matches any type. A trailing % on the street
									// makes it a prefix match.
									if (PBSystemFunctions.IsNull(s_type) || (s_type == "-") || (PBSystemFunctions.Trim(s_type) == ""))
									{
										s_type = "";
									}
									s_search_street_from = PBSystemFunctions.Mid(s_type, 1, 1) + "%";
									s_locality = PBSystemFunctions.Upper(s_locality_name);
									s_street_rbrk += "%";
									o_ds_prop = (PBDataStore)CreateInstance(typeof(PBDataStore));
									o_ds_prop.DataObject = new PBString("d_rs_authority_prop_list");
									o_ds_prop.SetTransObject(proptransobj);
									l_prop_no = o_ds_prop.Retrieve(i_int_house_no, new PBAny[] {s_street_rbrk, s_search_street_from, s_locality});
									if (l_prop_no == 1)
									{
										l_ass_int_id = (PBLong)o_ds_prop.GetItemNumber(1, "pcl_num");
									}
									else
									{
										if (l_prop_no > 1)
										{
											l_ass_int_id = (PBLong)o_ds_prop.GetItemNumber(1, "pcl_num");
										}
									}
									lst_retn.s_ass_int_id = l_ass_int_id;
									lst_retn.s_count = o_ds_prop.RowCount();
									lst_retn.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
								}
								else
								{
									if (a_prop_sys == "X")
									{
										if (PBSystemFunctions.IsNull(s_type) || (s_type == "-") || (PBSystemFunctions.Trim(s_type) == ""))
										{
											s_search_street_from = s_street_rbrk + "%";
										}
										else
										{
											s_search_street_from = s_street_rbrk + " " + PBSystemFunctions.Mid(s_type, 1, 1) + "%";
										}
										s_locality = PBSystemFunctions.Upper(s_locality_name);
										o_ds_prop = (PBDataStore)CreateInstance(typeof(PBDataStore));
										o_ds_prop.DataObject = new PBString("d_rs_magiq_prop_list");
										o_ds_prop.SetTransObject(proptransobj);
										// Branch X reads assessment_id as a string and converts it
										// with Long, so a value that is not numeric becomes 0.
										l_prop_no = o_ds_prop.Retrieve(i_int_house_no, new PBAny[] {s_search_street_from, s_locality});
										if (l_prop_no == 1)
										{
											l_ass_int_id = PBSystemFunctions.Long(o_ds_prop.GetItemString(1, "assessment_id"));
										}
										else
										{
											if (l_prop_no > 1)
											{
												l_ass_int_id = PBSystemFunctions.Long(o_ds_prop.GetItemString(1, "assessment_id"));
											}
										}
										lst_retn.s_ass_int_id = l_ass_int_id;
										lst_retn.s_count = o_ds_prop.RowCount();
										lst_retn.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
									}
									else
									{
										// Any unhandled code reports the initial values of
										// l_pk_property, l_cnt and s_ass_id, which no branch has
										// changed.
										lst_retn.s_ass_int_id = l_pk_property;
										lst_retn.s_count = l_cnt;
										lst_retn.s_ass_id = (s_ass_id);
									}
								}
							}
						}
					}
				}
			}
		}
		return lst_retn;
	}

	/// <summary>
	/// Escapes a value for a single-quoted SQL literal by doubling every apostrophe. A null value
	/// or one with no apostrophe is returned as the same object. For example, "O'Neil" becomes
	/// "O''Neil".
	/// </summary>
	private static PBString of_sql_quote(PBString a_value)
	{
		string s_value = (object)a_value == null ? null : a_value.ToString();
		if (s_value == null || s_value.IndexOf('\'') < 0)
		{
			return a_value;
		}
		return new PBString(s_value.Replace("'", "''"));
	}

}
