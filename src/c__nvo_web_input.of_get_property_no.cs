/*
 * Resolves an address from the input structure to a property identifier and a match count,
 * querying whichever property system the a_prop_sys code selects. The house number, street, type
 * and locality come from one of two address sets in the input. Two helper functions derive the
 * name and locality values used for matching, and then one branch runs. "F" and "Z" walk cursors
 * over assessment tables, "A", "P", "V" and "X" retrieve stored DataWindow objects, and "C" and
 * "G" build SQL at run time and turn it into DataWindow syntax, escaping text values with
 * of_sql_escape. Every exit path fills s_ass_int_id, s_count and s_ass_id, "C" and "G" may also
 * fill s_use, and all queries run on proptransobj, which this method never connects or
 * disconnects.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__nvo_web_input : Sybase.PowerBuilder.PBNonVisualObject
{

    // Function/Event c__nvo_web_input.of_get_property_no
    [Sybase.PowerBuilder.PBFunction("of_get_property_no", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__st_rs_prop_retn of_get_property_no(c__st_rs_addr_help a_input, PBString a_prop_sys)
    {
        // Locals start at PowerBuilder default values, and some of those defaults are results.
        // l_count, l_ass_int_id and ls_assessment_id are returned untouched when no row matches or
        // when no branch handles the code.
        PBDataStore pbs_prop_list = null;
        PBLong l_ass_int_id = PBLong.DefaultValue;
        PBLong l_fetch_id = PBLong.DefaultValue;
        PBLong l_count = PBLong.DefaultValue;
        PBLong l_pcl_num = PBLong.DefaultValue;
        PBLong lcol_row = PBLong.DefaultValue;
        PBInt li_no = PBInt.DefaultValue;
        PBInt li_pos = PBInt.DefaultValue;
        PBInt li_gov = PBInt.DefaultValue;
        PBString ls_street = PBString.DefaultValue;
        PBString ls_l_street = PBString.DefaultValue;
        PBString ls_new = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_exit = PBString.DefaultValue;
        PBString ls_char = PBString.DefaultValue;
        PBString ls_attach = PBString.DefaultValue;
        PBString ls_attach_fill = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_assessment_id = PBString.DefaultValue;
        PBString ls_fetch_ass_id = PBString.DefaultValue;
        PBString ls_land_use = PBString.DefaultValue;
        PBString ls_prop_desc = PBString.DefaultValue;
        PBString ls_str_desc = PBString.DefaultValue;
        PBString ls_str_part = PBString.DefaultValue;
        PBString ls_syntax = PBString.DefaultValue;
        PBString lerr_info = PBString.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBString ls_char1 = PBString.DefaultValue;
        PBString ls_char2 = PBString.DefaultValue;
        PBString ls_type_street = PBString.DefaultValue;
        PBString ls_customer = PBString.DefaultValue;
        // Holds the numeric property id read by the "C" and "G" branches; it starts at zero, so
        // those branches report 0 when their query returns no rows.
        PBDecimal lc_house = new PBDecimal(new decimal(0), 6);
        // The return structure is created through the current session; each exit below fills
        // s_ass_int_id, s_count and s_ass_id before returning it.
        c__st_rs_prop_retn lst_return = (c__st_rs_prop_retn)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
        DBCursor lc_mycur_a = null;
        DBCursor lc_mycur_za = null;
        DBCursor lc_mycur_zb = null;
        // Buffer for cursor fetches: each pass builds it from the current variables, the fetch
        // writes into it, and the values are read back by position straight after.
        IPBValue[] lv_fetch = null;

        // A zero s_l_house_no selects the first address set; any other value makes the whole s_l_
        // set win, so fields from the two sets are never mixed. Example: s_l_house_no 0 and
        // s_house_no 14 give house 14 with s_street, s_type and s_locality.
        if (a_input.s_l_house_no == new PBInt(0))
        {
            li_no = a_input.s_house_no;
            ls_street = a_input.s_street;
            ls_type = a_input.s_type;
            ls_locality = a_input.s_locality;
        }
        else
        {
            li_no = a_input.s_l_house_no;
            ls_street = a_input.s_l_street;
            ls_type = a_input.s_l_type;
            ls_locality = a_input.s_l_locality;
        }
        // Only the "C", "G", "Z" and "P" branches handle an address without a house number; for
        // any other code a zero number returns id 0, count 0 and an empty text id without touching
        // the database.
        if ((li_no == 0) && (a_prop_sys != "C" && a_prop_sys != "G" && a_prop_sys != "Z" && a_prop_sys != "P"))
        {
            lst_return.s_ass_int_id = new PBLong(0);
            lst_return.s_count = new PBLong(0);
            lst_return.s_ass_id = "";
            return lst_return;
        }
        // ls_name and ls_char are what the branches match against; ls_street and ls_locality are
        // rebuilt per branch, except that "F" still reads the raw ls_street for its street id
        // range.
        ls_name = c__f_rs_get_str_name.f_rs_get_str_name(ls_street);
        ls_char = c__f_rs_get_str_locality.f_rs_get_str_locality(ls_locality);
        PBString ls_prop_sys = a_prop_sys;
        if (ls_prop_sys == "F")
        {
            ls_locality = PBSystemFunctions.Upper(ls_char);
            // The street_id range comes from the first two characters of the raw street input.
            // Example: a street value starting "31" gives bounds "3100" and "3199", so only street
            // ids in that block are searched.
            ls_temp = PBSystemFunctions.Mid(ls_street, new PBInt(1), new PBInt(2));
            // Adjust Road numbers
            ls_char1 = ls_temp + "00";
            ls_char2 = ls_temp + "99";
            ls_type_street = ls_type;

            // Locality, lower bound, upper bound and house number are bound in that order, one for
            // each gap between the text pieces.
            lc_mycur_a = new DBCursor("__DBVARPrefix_lc_mycur_a", new string[]
            {
                "      SELECT pr_street.description,pr_assessment.ass_internal_id,pr_assessment.land_use_id,pr_assessment.assessment_id    FROM pr_locality,pr_street,pr_assessment    WHERE pr_locality.locality_id = pr_street.locality_id    AND pr_street.street_id = pr_assessment.street_id    AND pr_locality.locality_desc = ",
                "    AND pr_street.street_id >= ",
                "    AND pr_street.street_id <= ",
                "    AND pr_assessment.house_number = ",
                " "
            }, new IPBValue[]
            {
                ls_locality, ls_char1, ls_char2, li_no
            }, this.proptransobj);

            if (lc_mycur_a == null)
            {
                lc_mycur_a = new DBCursor("__DBVARPrefix_lc_mycur_a", new string[]
                {
                    "      SELECT pr_street.description,pr_assessment.ass_internal_id,pr_assessment.land_use_id,pr_assessment.assessment_id    FROM pr_locality,pr_street,pr_assessment    WHERE pr_locality.locality_id = pr_street.locality_id    AND pr_street.street_id = pr_assessment.street_id    AND pr_locality.locality_desc = ",
                    "    AND pr_street.street_id >= ",
                    "    AND pr_street.street_id <= ",
                    "    AND pr_assessment.house_number = ",
                    " "
                }, new IPBValue[]
                {
                    ls_locality, ls_char1, ls_char2, li_no
                }, this.proptransobj);

            }

            // The cursor is opened before the fetch loop and closed once the loop ends; every path
            // through this branch reaches the close.
            PBSQL.Open(PBSession.CurrentSession.rtthis, lc_mycur_a);
            ls_exit = "Y";
            while (ls_exit == "Y")
            {
                lv_fetch = new IPBValue[]
                    {
                        ls_str_desc,
                        l_fetch_id,
                        ls_prop_desc,
                        ls_fetch_ass_id
                    };
                // Reads the next row into four outputs typed string, long, string, string,
                // matching the order of the selected columns.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycur_a, new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[]
                    {
                        PBDataType.String,
                        PBDataType.Long,
                        PBDataType.String,
                        PBDataType.String
                    },
                    lv_fetch);
                ls_str_desc = (PBString)lv_fetch[0];
                l_fetch_id = (PBLong)lv_fetch[1];
                ls_prop_desc = (PBString)lv_fetch[2];
                ls_fetch_ass_id = (PBString)lv_fetch[3];
                // Any non-zero SQLCode, end of rows or error alike, ends the loop; the values read
                // back on that pass are ignored.
                if (proptransobj.SQLCode != new PBLong(0))
                {
                    ls_exit = "N";
                    continue;
                }
                // ls_prop_desc holds the land_use_id column here; a row whose land use ends in "P"
                // is skipped and not counted.
                li_pos = (PBInt)PBSystemFunctions.Len(ls_prop_desc);
                ls_attach = PBSystemFunctions.Mid(ls_prop_desc, li_pos, new PBInt(1));
                if (ls_attach == "P")
                {
                    continue;
                }
                // Scans the street description backwards for its last space, splitting it into the
                // name before it and the first letter of the word after it. Example: "MAIN ST"
                // (length 7) checks positions 7, 6 and 5; position 5 is the space, so
                // ls_attach_fill is "S" and ls_str_part is "MAIN".
                li_pos = (PBInt)PBSystemFunctions.Len(ls_str_desc);
                li_gov = (li_pos + 1);
                ls_str_part = "";
                ls_attach_fill = "";
                ls_temp = "Y";
                while (ls_temp == "Y")
                {
                    li_gov = (li_gov - 1);
                    // With no space in the description, the scan ends with ls_str_part and
                    // ls_attach_fill left empty for this row.
                    if (li_gov < 1)
                    {
                        ls_temp = "N";
                        continue;
                    }
                    ls_attach = PBSystemFunctions.Mid(ls_str_desc, li_gov, new PBInt(1));
                    if (ls_attach == " ")
                    {
                        ls_attach_fill = PBSystemFunctions.Mid(ls_str_desc, li_gov + 1, new PBInt(1));
                        // Taking characters 1 to li_gov keeps the space itself, which Trim then
                        // strips.
                        ls_str_part = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_str_desc, new PBInt(1), li_gov));
                        ls_temp = "N";
                    }
                }
                // A row counts only when the name part of its description equals the name derived
                // from the input.
                if (ls_str_part != ls_name)
                {
                    continue;
                }
                // The type is compared by first letter only: an input type "Street" gives "S",
                // which matches the "S" split from "MAIN ST".
                ls_attach = PBSystemFunctions.Mid(ls_type_street, new PBInt(1), new PBInt(1));
                if (ls_attach != ls_attach_fill)
                {
                    continue;
                }
                // Each matching row overwrites both ids, so when several rows match the count
                // reports them all but the returned ids belong to the last one fetched.
                l_count = l_count + 1;
                l_ass_int_id = l_fetch_id;
                ls_assessment_id = ls_fetch_ass_id;
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycur_a);
            lst_return.s_ass_int_id = l_ass_int_id;
            lst_return.s_count = l_count;
            // Unlike the other query branches, "F" returns the fetched assessment_id text as
            // s_ass_id rather than the internal id turned into text.
            lst_return.s_ass_id = ls_assessment_id;
            return lst_return;
        }
        if (ls_prop_sys == "Z")
        {
            // Locality and street pattern are upper-cased to line up with the UPPER() applied to
            // the columns in both queries.
            ls_locality = PBSystemFunctions.Upper(ls_char);
            ls_type_street = ls_type;
            // A null, "-" or blank type leaves the pattern as the name plus a wildcard; otherwise
            // a space and the type's first letter come before the wildcard. Example: name "MAIN"
            // and type "Road" give "MAIN R%".
            if (PBSystemFunctions.IsNull(ls_type) || ls_type == "-" || PBSystemFunctions.Trim(ls_type) == "")
            {
                ls_street = PBSystemFunctions.Upper(ls_name + "%");
            }
            else
            {
                ls_street = PBSystemFunctions.Upper((ls_name + " " + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1))) + "%");
            }
            // A zero house number selects the query for assessments whose house number is empty,
            // null or 0; any other number must match exactly.
            if (li_no == 0)
            {
                // Query for Zero Addresses
                lc_mycur_za = new DBCursor("__DBVARPrefix_lc_mycur_za", new string[]
                {
                    "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
                    @"    AND UPPER (s.description)like ",
                    "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"
                }, new IPBValue[]
                {
                    ls_locality, ls_street
                }, this.proptransobj);

                if (lc_mycur_za == null)
                {
                    lc_mycur_za = new DBCursor("__DBVARPrefix_lc_mycur_za", new string[]
                    {
                        "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
                        @"    AND UPPER (s.description)like ",
                        "    AND (a.house_number = '' or a.house_number is null or a.house_number = 0)"
                    }, new IPBValue[]
					{
					    ls_locality, ls_street
					}, this.proptransobj);

                }
                // As in "F", the cursor is read until SQLCode turns non-zero and then closed
                // before the shared return below.
                PBSQL.Open(PBSession.CurrentSession.rtthis, lc_mycur_za);
                // Do a query on this table to get a FIRST ASSESSMENT ONLY!! attribute count
                // Query for Count
                ls_exit = "Y";
                while (ls_exit == "Y")
                {
                    lv_fetch = new IPBValue[]
                        {
                            l_fetch_id,
                            ls_land_use,
                            ls_fetch_ass_id
                        };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycur_za, new DBStatement(new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)
                        }, DBFetchDirection.Next), new PBDataType[]
                        {
                            PBDataType.Long,
                            PBDataType.String,
                            PBDataType.String
                        },
                        lv_fetch);
                    l_fetch_id = (PBLong)lv_fetch[0];
                    ls_land_use = (PBString)lv_fetch[1];
                    ls_fetch_ass_id = (PBString)lv_fetch[2];
                    if (proptransobj.SQLCode != new PBLong(0))
                    {
                        ls_exit = "N";
                        continue;
                    }
                    // Land uses ending in "P" are left out of the count, as in the "F" branch.
                    li_pos = (PBInt)PBSystemFunctions.Len(ls_land_use);
                    ls_attach = PBSystemFunctions.Mid(ls_land_use, li_pos, new PBInt(1));
                    if (ls_attach == "P")
                    {
                        continue;
                    }
                    l_count = l_count + 1;
                    // Unlike "F", the first counted row supplies the id and later rows only raise
                    // the count.
                    if (l_count == 1)
                    {
                        l_ass_int_id = l_fetch_id;
                    }
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycur_za);
            }
            else
            {
                //   Query for Non-Zero Addresses
                lc_mycur_zb = new DBCursor("__DBVARPrefix_lc_mycur_zb", new string[]
                {
                    "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
                    @"    AND UPPER (s.description)like ",
                    "    AND a.house_number = ",
                    " "
                }, new IPBValue[]
                {
                    ls_locality, ls_street, li_no
                }, this.proptransobj);
                if (lc_mycur_zb == null)
                {
                    lc_mycur_zb = new DBCursor("__DBVARPrefix_lc_mycur_zb", new string[]
                    {
                        "      SELECT a.ass_internal_id,a.land_use_id,a.assessment_id    FROM pr_locality l,pr_street s,pr_assessment a    WHERE l.locality_id = s.locality_id    AND s.street_id = a.street_id    AND UPPER (l.locality_desc)= ",
                        @"    AND UPPER (s.description)like ",
                        "    AND a.house_number = ",
                        " "
                    }, new IPBValue[]
					{
					    ls_locality, ls_street, li_no
					}, this.proptransobj);

                }
                // Same loop as the zero-address case, run against the exact house-number query.
                PBSQL.Open(PBSession.CurrentSession.rtthis, lc_mycur_zb);
                ls_exit = "Y";
                while (ls_exit == "Y")
                {
                    lv_fetch = new IPBValue[]
                        {
                            l_fetch_id,
                            ls_land_use,
                            ls_fetch_ass_id
                        };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycur_zb, new DBStatement(new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)
                        }, DBFetchDirection.Next), new PBDataType[]
                        {
                            PBDataType.Long,
                            PBDataType.String,
                            PBDataType.String
                        },
                        lv_fetch);
                    l_fetch_id = (PBLong)lv_fetch[0];
                    ls_land_use = (PBString)lv_fetch[1];
                    ls_fetch_ass_id = (PBString)lv_fetch[2];
                    if (proptransobj.SQLCode != new PBLong(0))
                    {
                        ls_exit = "N";
                        continue;
                    }
                    li_pos = (PBInt)PBSystemFunctions.Len(ls_land_use);
                    ls_attach = PBSystemFunctions.Mid(ls_land_use, li_pos, new PBInt(1));
                    if (ls_attach == "P")
                    {
                        continue;
                    }
                    l_count = l_count + 1;
                    if (l_count == 1)
                    {
                        l_ass_int_id = l_fetch_id;
                    }
                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycur_zb);
            }
            // s_ass_id is the internal id as text; with no counted rows the id and count keep
            // their starting values.
            lst_return.s_ass_int_id = l_ass_int_id;
            lst_return.s_count = l_count;
            lst_return.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
            return lst_return;
        }
        if (ls_prop_sys == "A")
        {
            // A DataStore bound to a stored DataWindow object and the shared transaction; Retrieve
            // takes the house number plus name, type and locality and returns the number of rows
            // read.
            pbs_prop_list = (PBDataStore)CreateInstance(typeof(PBDataStore));
            pbs_prop_list.DataObject = "d_sr_get_aq_property";
            pbs_prop_list.SetTransObject(proptransobj);
            l_pcl_num = pbs_prop_list.Retrieve(li_no,
                                               new PBAny[]
            {
                ls_name, ls_type, ls_locality
            });
            // Both outcomes take pk_property from row 1, so with several rows the first wins; with
            // none the id keeps its starting value.
            if (l_pcl_num == new PBInt(1))
            {
                l_ass_int_id = (PBLong)pbs_prop_list.GetItemNumber(new PBInt(1), "pk_property");
            }
            else
            {
                if (l_pcl_num > new PBInt(1))
                {
                    l_ass_int_id = (PBLong)pbs_prop_list.GetItemNumber(new PBInt(1), "pk_property");
                }
            }
            lst_return.s_ass_int_id = l_ass_int_id;
            // The count is taken from RowCount rather than from the Retrieve result.
            lst_return.s_count = pbs_prop_list.RowCount();
            lst_return.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
            return lst_return;
        }
        if (ls_prop_sys == "C")
        {
            // A null house number is treated as 0 so the comparisons below pick a pattern and
            // decide whether number filters are added.
            if (PBSystemFunctions.IsNull(li_no))
            {
                li_no = new PBInt(0);
            }
            // A leading wildcard is added only when a house number is given, letting text such as
            // the number come before the name in propdesc1. Example: number 12, name "MAIN", type
            // "Road" give "%MAIN R%"; with number 0 the pattern is "MAIN R%".
            if (PBSystemFunctions.IsNull(ls_type) || ls_type == "-" || PBSystemFunctions.Trim(ls_type) == "")
            {
                if (li_no == 0)
                {
                    ls_street = ls_name + "%";
                }
                else
                {
                    ls_street = "%" + ls_name + "%";
                }
            }
            else
            {
                if (li_no == 0)
                {
                    ls_street = ls_name + " " + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + "%";
                }
                else
                {
                    ls_street = "%" + ls_name + " " + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + "%";
                }
            }
            // The locality is upper-cased before being compared for equality with propdesc2.
            ls_locality = PBSystemFunctions.Upper(ls_char);
            ls_syntax = "SELECT Propdesc1, Propdesc2, RatePayer1, PropNo_8_6 FROM View_MFRBS WHERE ";
            // With a house number, propdesc1 must contain it as its own token: at the start before
            // a space, between spaces, before a hyphen, at the start with an A or B suffix, or
            // after a slash. Example: for 12 these accept "12 MAIN", "LOT 3 12 MAIN", "12-14
            // MAIN", "12A MAIN" and "3/12 MAIN".
            if (li_no != 0)
            {
                ls_syntax = ls_syntax + " (propdesc1 like '" + PBSystemFunctions.String(li_no) + " %' OR " + "propdesc1 like '% " + PBSystemFunctions.String(li_no) + " %' OR " + "propdesc1 like '%" + PBSystemFunctions.String(li_no) + "[-]%' OR " + "propdesc1 like '" + PBSystemFunctions.String(li_no) + "[A-B] %' OR " + "propdesc1 like '%[/]" + PBSystemFunctions.String(li_no) + " %' OR " + "propdesc1 like '%[/]" + PBSystemFunctions.String(li_no) + "%' ) AND ";
            }
            // Street pattern and locality pass through of_sql_escape so a quote inside them stays
            // within its literal; the number is the text of an integer.
            ls_syntax = ls_syntax + "propdesc1 like '" + of_sql_escape(ls_street) + "' AND " + "propdesc2 = '" + of_sql_escape(ls_locality) + "'";
            // SyntaxFromSQL turns the SQL into form-style DataWindow syntax and reports problems
            // in lerr_info; any text there shows a message box and ends the lookup with zeros.
            ls_syntax = proptransobj.SyntaxFromSQL(ls_syntax, "Style(Type=Form)", ref lerr_info);
            if (PBSystemFunctions.Len(lerr_info) > new PBInt(0))
            {
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", lerr_info);
                lst_return.s_ass_int_id = new PBLong(0);
                lst_return.s_count = new PBLong(0);
                lst_return.s_ass_id = "";
                return lst_return;
            }
            else
            {
                // lerr_info is cleared so the next check sees only errors from Create; a Create
                // error is shown but does not stop the retrieve below.
                lerr_info = "";
                pbs_prop_list = (PBDataStore)CreateInstance(typeof(PBDataStore));
                pbs_prop_list.Create(ls_syntax, ref lerr_info);
                if (PBSystemFunctions.Len(lerr_info) > new PBInt(0))
                {
                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", lerr_info);
                }
            }
            pbs_prop_list.SetTransObject(proptransobj);
            // Retrieve takes no arguments because every value is already written into the
            // generated SQL.
            l_pcl_num = pbs_prop_list.Retrieve();
            if (l_pcl_num == new PBInt(1))
            {
                // PropNo_8_6 from row 1 becomes the id; only with exactly one row is s_use filled
                // as well.
                lc_house.AssignFrom(pbs_prop_list.GetItemNumber(new PBInt(1), "PropNo_8_6"));
                ls_prop_desc = pbs_prop_list.GetItemString(new PBInt(1), "propdesc1");
                if (li_no != 0)
                {
                    // s_use is the part of propdesc1 before the first place the upper-cased name
                    // appears. Example: "12A MAIN RD" with name "MAIN" finds it at position 5, so
                    // s_use is characters 1 to 4, "12A ".
                    lst_return.s_use = PBSystemFunctions.Mid(ls_prop_desc, new PBInt(1), PBSystemFunctions.Pos(ls_prop_desc, PBSystemFunctions.Upper(ls_name)) - new PBInt(1));
                }
            }
            else
            {
                // With several rows only the id from row 1 is taken; s_use is left unset.
                if (l_pcl_num > new PBInt(1))
                {
                    lc_house.AssignFrom(pbs_prop_list.GetItemNumber(new PBInt(1), "PropNo_8_6"));
                }
            }
            // The decimal id is cast to long for s_ass_int_id and turned into text for s_ass_id;
            // with no rows both reflect zero.
            lst_return.s_ass_int_id = (PBLong)lc_house;
            lst_return.s_count = pbs_prop_list.RowCount();
            lst_return.s_ass_id = PBSystemFunctions.String(lc_house);
            return lst_return;
        }
        if (ls_prop_sys == "P")
        {
            // Same street pattern rules as "Z", but neither the name nor the type letter is
            // upper-cased here.
            if (PBSystemFunctions.IsNull(ls_type) || ls_type == "-" || PBSystemFunctions.Trim(ls_type) == "")
            {
                ls_street = ls_name + "%";
            }
            else
            {
                ls_street = ls_name + " " + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + "%";
            }
            ls_locality = PBSystemFunctions.Upper(ls_char);
            pbs_prop_list = (PBDataStore)CreateInstance(typeof(PBDataStore));
            pbs_prop_list.DataObject = "d_sr_proclaim_prop_list";
            pbs_prop_list.SetTransObject(proptransobj);
            // Retrieve takes the number, street pattern and upper-cased locality; property_no from
            // row 1 becomes the id.
            l_pcl_num = pbs_prop_list.Retrieve(li_no, ls_street, ls_locality);
            if (l_pcl_num == 1)
            {
                l_ass_int_id = (PBLong)pbs_prop_list.GetItemNumber(1, "property_no");
            }
            else
            {
                if (l_pcl_num > 1)
                {
                    l_ass_int_id = (PBLong)pbs_prop_list.GetItemNumber(1, "property_no");
                }
            }
            lst_return.s_ass_int_id = l_ass_int_id;
            lst_return.s_count = pbs_prop_list.RowCount();
            lst_return.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
            return lst_return;
        }
        if (ls_prop_sys == "G")
        {
            if (PBSystemFunctions.IsNull(li_no))
            {
                li_no = new PBInt(0);
            }
            // Street patterns follow the same rules as in "C", including the leading wildcard when
            // a number is given.
            if (PBSystemFunctions.IsNull(ls_type) || ls_type == "-" || PBSystemFunctions.Trim(ls_type) == "")
            {
                if (li_no == 0)
                {
                    ls_street = ls_name + "%";
                }
                else
                {
                    ls_street = "%" + ls_name + "%";
                }
            }
            else
            {
                if (li_no == 0)
                {
                    ls_street = ls_name + " " + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + "%";
                }
                else
                {
                    ls_street = "%" + ls_name + " " + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + "%";
                }
            }
            ls_locality = PBSystemFunctions.Upper(ls_char);
            ls_syntax = "SELECT assess_property_address, assess_property_locality, assess_property_postcode, assess_number FROM assessment WHERE ";
            if (li_no != 0)
            {
                // Same token patterns as "C", except the A/B suffix form needs a space before the
                // number, so an address starting with "12A " does not match any of the six for
                // number 12.
                ls_syntax = ls_syntax + " (assess_property_address like '" + PBSystemFunctions.String(li_no) + " %' OR " + "assess_property_address like '% " + PBSystemFunctions.String(li_no) + " %' OR " + "assess_property_address like '%" + PBSystemFunctions.String(li_no) + "[-]%' OR " + "assess_property_address like '% " + PBSystemFunctions.String(li_no) + "[A-B] %' OR " + "assess_property_address like '%[/]" + PBSystemFunctions.String(li_no) + " %' OR " + "assess_property_address like '%[/]" + PBSystemFunctions.String(li_no) + "%' ) AND ";
            }
            ls_syntax = ls_syntax + "assess_property_address like '" + of_sql_escape(ls_street) + "' AND " + "assess_property_locality = '" + of_sql_escape(ls_locality) + "'";
            ls_syntax = proptransobj.SyntaxFromSQL(ls_syntax, "Style(Type=Form)", ref lerr_info);
            if (PBSystemFunctions.Len(lerr_info) > new PBInt(0))
            {
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", lerr_info);
                lst_return.s_ass_int_id = new PBLong(0);
                lst_return.s_count = new PBLong(0);
                lst_return.s_ass_id = "";
                return lst_return;
            }
            else
            {
                lerr_info = "";
                pbs_prop_list = (PBDataStore)CreateInstance(typeof(PBDataStore));
                pbs_prop_list.Create(ls_syntax, ref lerr_info);
                if (PBSystemFunctions.Len(lerr_info) > new PBInt(0))
                {
                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Property Integration Error", lerr_info);
                }
            }
            pbs_prop_list.SetTransObject(proptransobj);
            l_pcl_num = pbs_prop_list.Retrieve();
            if (l_pcl_num == new PBInt(1))
            {
                lc_house.AssignFrom(pbs_prop_list.GetItemNumber(new PBInt(1), "assess_number"));
                ls_prop_desc = pbs_prop_list.GetItemString(new PBInt(1), "assess_property_address");
                if (li_no != 0)
                {
                    // Here both the address and the name are upper-cased before the search, so the
                    // name is found whatever the letter case of the stored address.
                    lst_return.s_use = PBSystemFunctions.Mid(ls_prop_desc, new PBInt(1), PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_prop_desc), PBSystemFunctions.Upper(ls_name)) - new PBInt(1));
                }
            }
            else
            {
                if (l_pcl_num > new PBInt(1))
                {
                    lc_house.AssignFrom(pbs_prop_list.GetItemNumber(new PBInt(1), "assess_number"));
                }
            }
            // The Customer value from the APPLICATION section decides below whether the id is
            // returned as read or zero-padded.
            ls_customer = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "Customer", "");
            ls_new = ls_customer;
            // For the three customer values tested here the id is returned unformatted; both of
            // these branches set the same fields.
            if (ls_new == "PrireVik")
            {
                lst_return.s_ass_int_id = (PBLong)lc_house;
                lst_return.s_count = pbs_prop_list.RowCount();
                lst_return.s_ass_id = PBSystemFunctions.String(lc_house);
            }
            else
            {
                if ((ls_new == "SyveVia") || (ls_new == "GarviDor"))
                {
                    lst_return.s_ass_int_id = (PBLong)lc_house;
                    lst_return.s_count = pbs_prop_list.RowCount();
                    lst_return.s_ass_id = PBSystemFunctions.String(lc_house);
                }
                else
                {
                    // Any other customer gets the id formatted to at least eight digits with
                    // leading zeros. Example: 4521 gives "00004521" as s_ass_id, and turning that
                    // text back into a number gives 4521 for s_ass_int_id.
                    lst_return.s_ass_int_id = PBSystemFunctions.Long(PBSystemFunctions.String(lc_house, "00000000"));
                    lst_return.s_count = pbs_prop_list.RowCount();
                    lst_return.s_ass_id = PBSystemFunctions.String(lc_house, "00000000");
                }
            }
            return lst_return;
        }
        if (ls_prop_sys == "V")
        {
            // A null, "-" or blank type becomes empty, so the type argument is just "%" and
            // matches any type; otherwise it is the first letter plus a wildcard, so "Road" gives
            // "R%".
            if (PBSystemFunctions.IsNull(ls_type) || ls_type == "-" || PBSystemFunctions.Trim(ls_type) == "")
            {
                ls_type = "";
            }
            ls_type = PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + "%";
            ls_locality = PBSystemFunctions.Upper(ls_char);
            // The name becomes a prefix pattern and is passed on its own, with the type as a
            // separate argument.
            ls_name = ls_name + "%";
            pbs_prop_list = (PBDataStore)CreateInstance(typeof(PBDataStore));
            pbs_prop_list.DataObject = "d_rs_authority_prop_list";
            pbs_prop_list.SetTransObject(proptransobj);
            // Retrieve takes number, name pattern, type pattern and locality; pcl_num from row 1
            // becomes the id.
            l_pcl_num = pbs_prop_list.Retrieve(li_no, ls_name, ls_type, ls_locality);
            if (l_pcl_num == 1)
            {
                l_ass_int_id = (PBLong)pbs_prop_list.GetItemNumber(1, "pcl_num");
            }
            else
            {
                if (l_pcl_num > 1)
                {
                    l_ass_int_id = (PBLong)pbs_prop_list.GetItemNumber(1, "pcl_num");
                }
            }
            lst_return.s_ass_int_id = l_ass_int_id;
            lst_return.s_count = pbs_prop_list.RowCount();
            lst_return.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
            return lst_return;
        }
        if (ls_prop_sys == "X")
        {
            // Street pattern built as in "P": name plus wildcard, or name, space and type initial
            // plus wildcard.
            if (PBSystemFunctions.IsNull(ls_type) || ls_type == "-" || PBSystemFunctions.Trim(ls_type) == "")
            {
                ls_street = ls_name + "%";
            }
            else
            {
                ls_street = ls_name + " " + PBSystemFunctions.Mid(ls_type, new PBInt(1), new PBInt(1)) + "%";
            }
            ls_locality = PBSystemFunctions.Upper(ls_char);
            pbs_prop_list = (PBDataStore)CreateInstance(typeof(PBDataStore));
            pbs_prop_list.DataObject = "d_rs_magiq_prop_list";
            pbs_prop_list.SetTransObject(proptransobj);
            lcol_row = pbs_prop_list.Retrieve(li_no, ls_street, ls_locality);
            if (lcol_row == 1)
            {
                // assessment_id is read as text here and converted with Long before being returned
                // as the id.
                l_ass_int_id = PBSystemFunctions.Long(pbs_prop_list.GetItemString(1, "assessment_id"));
            }
            else
            {
                if (lcol_row > 1)
                {
                    l_ass_int_id = PBSystemFunctions.Long(pbs_prop_list.GetItemString(1, "assessment_id"));
                }
            }
            lst_return.s_ass_int_id = l_ass_int_id;
            lst_return.s_count = pbs_prop_list.RowCount();
            lst_return.s_ass_id = PBSystemFunctions.String(l_ass_int_id);
            return lst_return;
        }
        // Reached only for a code none of the branches above handles together with a non-zero
        // house number; nothing is queried and the starting values are returned.
        lst_return.s_ass_int_id = l_ass_int_id;
        lst_return.s_count = l_count;
        lst_return.s_ass_id = ls_assessment_id;
        return lst_return;
    }

    // Doubles single quotes so a value can be placed inside a quoted SQL literal
    private PBString of_sql_escape(PBString as_value)
    {
        // A null value is handed back unchanged rather than converted to text.
        if (PBSystemFunctions.IsNull(as_value))
        {
            return as_value;
        }
        // Each single quote becomes two. Example: O'NEIL becomes O''NEIL, which reads back as
        // O'NEIL inside a quoted literal.
        return new PBString(as_value.ToString().Replace("'", "''"));
    }

}
