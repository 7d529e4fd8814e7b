/*
 * Two public methods gather address details through embedded SQL on the transaction object
 * `proptransobj`, checking its `SQLCode` after every statement. `of_get_authority_ass_addr_dets`
 * opens a cursor over `av_property` rows whose `owner_nar` equals the instance field
 * `il_name_ctr`. For each fetched row it builds a street-number string from unit, house and end
 * numbers, then trims and word-capitalises the name parts. `of_get_cm_addr_dets` first calls
 * `of_stack_cm_addrs` and then walks the `il_tctl` array. Each entry that `of_chk_if_needed`
 * accepts is resolved by sign: positive values are `PR_Property` ids and negative values are
 * `NA_Address` ids. The resolved street text is split by `of_divide_parts` (results read back from
 * `istr_part1`/`istr_part2`) or by `of_split_address` (results returned by ref).
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

    public partial class c__nvo_prop_rating_search : Sybase.PowerBuilder.PBNonVisualObject
    {
        /// <summary>
        /// Reads every property for the owner in `il_name_ctr` row by row through a cursor. The
        /// work per row stays in locals that are reset or overwritten on the next row.
        /// </summary>
        [PBFunctionAttribute("of_get_authority_ass_addr_dets", PBModifier.Public, PBFunctionType.Other)]
        public virtual void of_get_authority_ass_addr_dets ()
        {
            // Declaration of local variables

            Sybase.PowerBuilder.PBLong lli_house_number = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_code = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_house_end_number = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_unit_number = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_assessment = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_street_number = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_suburb = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_house_number = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_assessment = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_house_alpha = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_house_end_alpha = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_sn = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.DB.DBCursor lds_list_all_properties;
            Sybase.PowerBuilder.IPBValue[] lval_fetched;


            // The SQL is given as fragments, and `il_name_ctr` is bound between them as the
            // `owner_nar` value. `distinct` applies to the whole selected row, not only to
            // `assessment`.
            lds_list_all_properties = new DBCursor("__DBVARPrefix_c1", new string[] {

                "   select distinct (assessment),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "}, new Sybase.PowerBuilder.IPBValue[] {

                il_name_ctr}, this.proptransobj);
            if (lds_list_all_properties == null) {

                lds_list_all_properties = new DBCursor("__DBVARPrefix_c1", new string[] {

                    "   select distinct (assessment),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "}, new Sybase.PowerBuilder.IPBValue[] {

                    il_name_ctr}, this.proptransobj);
            }

            // The cursor must be opened before any fetch. It is closed after the loop, whichever
            // `SQLCode` ended the loop.
            PBSQL.Open(PBSession.CurrentSession.rtthis, lds_list_all_properties);

            // Seeding the code with 0 makes the loop run at least once. The loop ends on the first
            // fetch that leaves a nonzero `SQLCode`, such as 100 when no rows remain or -1 on an
            // error.
            lli_code = 0;

            while ((lli_code == 0)) {

                // Fetch writes into the slots of this array, so the array is rebuilt from the
                // current locals on each pass. Its order must match both the ten selected columns
                // and the `PBDataType` list.
                lval_fetched = new Sybase.PowerBuilder.IPBValue[] {

                    lli_assessment, lli_house_number, lstr_house_alpha, lli_house_end_number, lstr_house_end_alpha, lli_unit_number, lstr_street_name, lstr_street_type, lstr_suburb, lstr_postcode};

                PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_list_all_properties, new DBStatement(new DBOutputVarInfo[] {

                    new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {

                    PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lval_fetched);

                // The slots are copied back even after the final unsuccessful fetch. They are only
                // used below when the code is 0.
                lli_assessment = (Sybase.PowerBuilder.PBLong) lval_fetched[0];
                lli_house_number = (Sybase.PowerBuilder.PBLong) lval_fetched[1];
                lstr_house_alpha = (Sybase.PowerBuilder.PBString) lval_fetched[2];
                lli_house_end_number = (Sybase.PowerBuilder.PBLong) lval_fetched[3];
                lstr_house_end_alpha = (Sybase.PowerBuilder.PBString) lval_fetched[4];
                lli_unit_number = (Sybase.PowerBuilder.PBLong) lval_fetched[5];
                lstr_street_name = (Sybase.PowerBuilder.PBString) lval_fetched[6];
                lstr_street_type = (Sybase.PowerBuilder.PBString) lval_fetched[7];
                lstr_suburb = (Sybase.PowerBuilder.PBString) lval_fetched[8];
                lstr_postcode = (Sybase.PowerBuilder.PBString) lval_fetched[9];

                // The code is read straight after the fetch, so it reflects this fetch and decides
                // both the row processing and the next loop test.
                lli_code = this.proptransobj.SQLCode;
                if ((lli_code == 0)) {

                    // Both number strings are cleared for each row so that no part of the previous
                    // row's number carries over.
                    lstr_street_number = "";
                    lstr_sn = "";
                    // The house alpha suffix is appended only when a house number exists. For
                    // example, 12 with "B" gives "12B", while a null number gives "" and drops the
                    // alpha.
                    if (PBSystemFunctions.IsNull(lli_house_number)) {

                        lstr_house_number = "";
                    } else {

                        lstr_house_number = PBSystemFunctions.String(lli_house_number);
                        if (!(PBSystemFunctions.IsNull(lstr_house_alpha) | (lstr_house_alpha == ""))) {

                            lstr_house_number = lstr_house_number + lstr_house_alpha;
                        }
                    }
                    // The end alpha is appended even when the end number is null. End number 14
                    // with alpha "" gives "14"; a null end number with alpha "C" gives "C".
                    if (!PBSystemFunctions.IsNull(lli_house_end_number)) {

                        lstr_sn = PBSystemFunctions.String(lli_house_end_number);
                    }
                    if (!(PBSystemFunctions.IsNull(lstr_house_end_alpha) | (lstr_house_end_alpha == ""))) {

                        lstr_sn = lstr_sn + lstr_house_end_alpha;
                    }
                    // A unit number is put in front with a slash. For example, unit 3 and house
                    // "12A" give "3/12A"; with no unit the house string is used as is.
                    if (!PBSystemFunctions.IsNull(lli_unit_number)) {

                        lstr_street_number = PBSystemFunctions.String(lli_unit_number) + "/" + lstr_house_number;
                    } else {

                        lstr_street_number = lstr_house_number;
                    }
                    // The end part is joined with a hyphen. For example, "3/12A" and "14" give
                    // "3/12A-14". With no house and no unit this yields "-14".
                    if (!(PBSystemFunctions.IsNull(lstr_sn) | (lstr_sn == ""))) {

                        lstr_street_number = lstr_street_number + "-" + lstr_sn;
                    }

                    // The condition treats null and empty alike. The non-empty result is cut to
                    // its first 25 characters (`Mid` counts from 1), so a 30-character number
                    // keeps characters 1 to 25.
                    if ((PBSystemFunctions.IsNull(lstr_street_number) | (lstr_street_number == ""))) {

                        lstr_street_number = lstr_house_number;
                    } else {

                        lstr_street_number = PBSystemFunctions.Mid(lstr_street_number, 1, 25);
                    }

                    // Null columns become empty strings so that `Trim` and `WordCap` below always
                    // work on a string.
                    if (PBSystemFunctions.IsNull(lstr_street_name)) {

                        lstr_street_name = "";
                    }
                    if (PBSystemFunctions.IsNull(lstr_street_type)) {

                        lstr_street_type = "";
                    }
                    if (PBSystemFunctions.IsNull(lstr_suburb)) {

                        lstr_suburb = "";
                    }
                    if (PBSystemFunctions.IsNull(lstr_postcode)) {

                        lstr_postcode = "";
                    }

                    // Trimming happens before `WordCap`, so leading or trailing blanks do not
                    // affect the capitalisation.
                    lstr_street_name = PBSystemFunctions.Trim(lstr_street_name);
                    lstr_street_type = PBSystemFunctions.Trim(lstr_street_type);
                    lstr_suburb = PBSystemFunctions.Trim(lstr_suburb);
                    lstr_postcode = PBSystemFunctions.Trim(lstr_postcode);

                    // The numeric assessment is turned into text. `WordCap` then makes the first
                    // letter of each word upper case and the rest lower case, so "SMITH ST"
                    // becomes "Smith St".
                    lstr_assessment = PBSystemFunctions.String(lli_assessment);
                    lstr_street_name = PBSystemFunctions.WordCap(lstr_street_name);
                    lstr_street_type = PBSystemFunctions.WordCap(lstr_street_type);
                    lstr_suburb = PBSystemFunctions.WordCap(lstr_suburb);
                }
            }

            // Close the cursor.
            PBSQL.Close(PBSession.CurrentSession.rtthis, lds_list_all_properties);

        }

        /// <summary>
        /// Resolves each entry of `il_tctl` to address parts. The entry's sign picks the source
        /// tables: positive entries read the property tables and negative entries read the
        /// name/address tables.
        /// </summary>
        [PBFunctionAttribute("of_get_cm_addr_dets", PBModifier.Public, PBFunctionType.Other)]
        public virtual void of_get_cm_addr_dets ()
        {
            // Declaration of local variables

            Sybase.PowerBuilder.PBLong lli_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_count = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_pntr = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_street = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_suburb = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_code = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBLong lli_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_assessment = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_number = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_unit_number = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_address = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_suburb = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_ce_address_line1 = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_ce_address_line2 = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBString lstr_address_line2 = Sybase.PowerBuilder.PBString.DefaultValue;
            Sybase.PowerBuilder.PBBoolean lb_is_first_call = Sybase.PowerBuilder.PBBoolean.DefaultValue;
            Sybase.PowerBuilder.IPBValue[] lval_selected;


            // `of_stack_cm_addrs` runs before `UpperBound` of `il_tctl` is taken, so the count
            // reflects the array as it stands after that call.
            this.of_stack_cm_addrs();

            lli_ctr = 0;
            // Set the loop counter to 0

            lli_count = PBSystemFunctions.UpperBound(this.il_tctl);
            // Get the count of array

            while (lli_ctr < lli_count) {
                // As long as lli_ctr is less than lli_count.

                lli_ctr = lli_ctr + 1;
                // Add the count of lli_ctr by 1

                lli_pntr = this.il_tctl[lli_ctr];
                // Assign the lli_pntr with the array of il_tctl[]

                lb_is_first_call = this.of_chk_if_needed(lli_pntr);

                // Entries for which `of_chk_if_needed` returns false are passed over without any
                // lookup. The counter has already moved on, so the loop still ends.
                if ((lb_is_first_call == false)) 
                {

                }
                else
                {

                    // The assessment is cleared before the property select, so the emptiness test
                    // below is made against this entry's data.
                    lstr_assessment = "";

                    // `Sign` returns 1 only for positive values, so zero and negative entries both
                    // take the address branch.
                    if ((PBSystemFunctions.Sign(lli_pntr) == 1)) 
                    {

                        // The order here matches `PropertyNumber`, `StreetNumber`, `UnitNumber`,
                        // `StreetID`, `SuburbID` and the five `PBDataType` values passed with the
                        // select.
                        lval_selected = new Sybase.PowerBuilder.IPBValue[] {

                            lstr_assessment, lstr_number, lstr_unit_number, lli_street, lli_suburb};

                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {

                            "select PropertyNumber,StreetNumber,UnitNumber,StreetID,SuburbID     from PR_Property    where PropertyID = ", "    "}, new Sybase.PowerBuilder.IPBValue[] {

                            lli_pntr}), new DBOutputVarInfo[] {

                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {

                            lli_pntr}, lval_selected, new Sybase.PowerBuilder.PBDataType[] {

                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long}, this.proptransobj);

                        lstr_assessment = (Sybase.PowerBuilder.PBString) lval_selected[0];
                        lstr_number = (Sybase.PowerBuilder.PBString) lval_selected[1];
                        lstr_unit_number = (Sybase.PowerBuilder.PBString) lval_selected[2];
                        lli_street = (Sybase.PowerBuilder.PBLong) lval_selected[3];
                        lli_suburb = (Sybase.PowerBuilder.PBLong) lval_selected[4];

                        // A nonzero code, such as 100 for no matching property, skips the street
                        // and suburb lookups. In that case those locals are not reset here.
                        lli_code = this.proptransobj.SQLCode;

                        if ((lli_code == 0)) {

                            // A null property number is treated as empty, and an empty one skips
                            // to the next entry. That also skips the `WordCap` step at the end of
                            // the loop body.
                            if (PBSystemFunctions.IsNull(lstr_assessment)) {

                                lstr_assessment = "";
                            }

                            // Skip entries without a property number
                            if ((lstr_assessment == "")) 
                            {
                                continue;
                            }

                            lval_selected = new Sybase.PowerBuilder.IPBValue[] {

                                lstr_street_name};

                            // If this lookup finds no row, the street name is cleared; the
                            // suburb lookup still runs.
                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {

                                "select Name     from PR_Street    where StreetID = ", "    "}, new Sybase.PowerBuilder.IPBValue[] {

                                lli_street}), new DBOutputVarInfo[] {

                                new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {

                                lli_street}, lval_selected, new Sybase.PowerBuilder.PBDataType[] {

                                PBDataType.String}, this.proptransobj);

                            // Any nonzero code from the street select clears the street name. This
                            // keeps the name from holding whatever the select left in the slot.
                            lstr_street_name = (Sybase.PowerBuilder.PBString) lval_selected[0];

                            lli_code = this.proptransobj.SQLCode;
                            if ((lli_code != 0)) {

                                lstr_street_name = "";
                            }

                            lval_selected = new Sybase.PowerBuilder.IPBValue[] {

                                lstr_suburb};

                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {

                                "select Name     from PR_Suburb    where SuburbID = ", "    "}, new Sybase.PowerBuilder.IPBValue[] {

                                lli_suburb}), new DBOutputVarInfo[] {

                                new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {

                                lli_suburb}, lval_selected, new Sybase.PowerBuilder.PBDataType[] {

                                PBDataType.String}, this.proptransobj);

                            lstr_suburb = (Sybase.PowerBuilder.PBString) lval_selected[0];

                            lli_code = this.proptransobj.SQLCode;
                            if ((lli_code != 0)) {

                                lstr_suburb = "";
                            }
                        }

                        // When the unit number is null or empty it falls back to the street
                        // number. For example, unit "" and number "12" give unit "12".
                        if (PBSystemFunctions.IsNull(lstr_unit_number)) {

                            lstr_unit_number = "";
                        }

                        if ((lstr_unit_number == "")) {

                            lstr_unit_number = lstr_number;
                        }


                        // `of_divide_parts` returns its result through the instance fields
                        // `istr_part1` and `istr_part2`, so they are read right after this call.
                        this.of_divide_parts(lstr_street_name);


                        if ((PBSystemFunctions.IsNull(this.istr_part1) | (this.istr_part1 == ""))) {

                            lstr_ce_address_line1 = lstr_street_name;
                        } else {

                            lstr_ce_address_line1 = this.istr_part1;
                        }

                        lstr_ce_address_line2 = this.istr_part2;

                    } else {

                        // `Abs` turns the negative entry into the address key. For example, -57
                        // selects `AddressID` 57.
                        lli_address_id = PBSystemFunctions.Abs(lli_pntr);

                        // `AddressLine1` is read into `lstr_street_name`, and the order matches
                        // the three columns and their data types.
                        lval_selected = new Sybase.PowerBuilder.IPBValue[] {

                            lli_suburb, lstr_street_name, lstr_address_line2};

                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {

                            "select SuburbID,AddressLine1,AddressLine2     from NA_Address    where AddressID = ", " "}, new Sybase.PowerBuilder.IPBValue[] {

                            lli_address_id}), new DBOutputVarInfo[] {

                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {

                            lli_address_id}, lval_selected, new Sybase.PowerBuilder.PBDataType[] {

                            PBDataType.Long, PBDataType.String, PBDataType.String}, this.proptransobj);

                        lli_suburb = (Sybase.PowerBuilder.PBLong) lval_selected[0];
                        lstr_street_name = (Sybase.PowerBuilder.PBString) lval_selected[1];
                        lstr_address_line2 = (Sybase.PowerBuilder.PBString) lval_selected[2];

                        lli_code = this.proptransobj.SQLCode;

                        // The suburb name and postcode are looked up only when the address row was
                        // found. Otherwise the address lines, suburb and postcode are cleared.
                        if ((lli_code == 0)) {

                            lval_selected = new Sybase.PowerBuilder.IPBValue[] {

                                lstr_suburb, lstr_postcode};

                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {

                                "select Name,Postcode     from NA_Suburb    where SuburbID = ", " "}, new Sybase.PowerBuilder.IPBValue[] {

                                lli_suburb}), new DBOutputVarInfo[] {

                                new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {

                                lli_suburb}, lval_selected, new Sybase.PowerBuilder.PBDataType[] {

                                PBDataType.String, PBDataType.String}, this.proptransobj);

                            lstr_suburb = (Sybase.PowerBuilder.PBString) lval_selected[0];
                            lstr_postcode = (Sybase.PowerBuilder.PBString) lval_selected[1];
                        } else {

                            lstr_street_name = "";
                            lstr_address_line2 = "";
                            lstr_suburb = "";
                            lstr_postcode = "";
                        }

                        // Null is turned into empty so that the inequality test below decides only
                        // on content.
                        if (PBSystemFunctions.IsNull(lstr_address_line2)) {

                            lstr_address_line2 = "";
                        }

                        if ((lstr_address_line2 != "")) {

                            // If address line 2 is populated, concat address 1 + space + address 2.
                            lstr_street_name = lstr_street_name + " " + lstr_address_line2;
                        }

                        // `of_split_address` takes the combined text and fills the number, unit
                        // and both address lines through its ref parameters.
                        this.of_split_address(lstr_street_name, ref lstr_number, ref lstr_unit_number, ref lstr_ce_address_line1, ref lstr_ce_address_line2);

                    }

                    // This runs for both branches, but not for property entries skipped by the
                    // empty-assessment `continue`.
                    lstr_ce_address_line1 = PBSystemFunctions.WordCap(lstr_ce_address_line1);
                    lstr_ce_address_line2 = PBSystemFunctions.WordCap(lstr_ce_address_line2);
                    lstr_suburb = PBSystemFunctions.WordCap(lstr_suburb);
                }
            }

        }
    }
