/*
 * Looks up animal records in animaster that match one search key and appends a summary entry for
 * each animal found to ist_search_list.search_dets. A numeric key is first tried as animal_ctr.
 * Every key is then tried as a chip_no and as a licence_no: a cursor gathers the matching values
 * into an array, and a single-row select then fetches each animal's details. Each entry carries
 * the same result type and result code, the animal's animal_ctr as key_id, and a slash-separated
 * description built from type, breed and colour descriptions from nucDescriptor, description, name
 * and chip number. All SQL runs on proptransobj, and its SQLCode after each statement decides
 * whether a row is used or a fetch loop stops.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Takes the raw key as text and returns nothing. Its only output is the entries appended to
    /// the instance list ist_search_list.search_dets, which this method never clears, so every call
    /// adds to whatever the list already holds.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_rap_animals", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Event)]
    public virtual void of_get_rap_animals(PBString a_key_id)
    {
        // Holds the converted key during the first pass. The chip and licence passes overwrite it
        // with the animal_ctr of each matched row, so it is always the value written to key_id for
        // the entry being built.
        PBLong ll_key_id = PBLong.DefaultValue;
        // Used in two ways: as the next free index of ist_search_list.search_dets, and, after each
        // reset to 0, as the fill index for lsa_chips and then lsa_licence.
        PBLong i = PBLong.DefaultValue;
        // Mirrors the for-loop counter lx and is used to index the chip and licence arrays.
        PBLong ll_ctr = PBLong.DefaultValue;
        PBString ls_key_id = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_breed = PBString.DefaultValue;
        PBString ls_colour = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_animal_name = PBString.DefaultValue;
        PBString ls_chip_no = PBString.DefaultValue;
        PBString ls_breed_desc = PBString.DefaultValue;
        PBString ls_colour_desc = PBString.DefaultValue;
        PBString ls_result_type = PBString.DefaultValue;
        // Filled from the chip_no cursor, one element per fetched row, starting at index 1.
        PBUnboundedStringArray lsa_chips = new PBUnboundedStringArray();
        PBString ls_licence_no = PBString.DefaultValue;
        PBString ls_data = PBString.DefaultValue;
        // Used only as the fetch target for licence numbers before they are copied into
        // lsa_licence.
        PBString ls_empty = PBString.DefaultValue;
        PBUnboundedStringArray lsa_licence = new PBUnboundedStringArray();
        // One search_dets object serves the whole call and is refilled for every entry. The list
        // receives a PBClone of it at the moment each entry is appended.
        c__search_details search_dets = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor c_get_animal_details = null;
        DBCursor c_licence_animal_details = null;
        ls_key_id = a_key_id;
        // The same result type, together with result_code "pranimals", is set on every entry this
        // method adds, whichever of the three searches found it.
        ls_result_type = (PBString)"Property&Rating Animals";
        // Only a key that IsNumber accepts can be compared with animal_ctr after Long conversion.
        // A key such as "AB12" skips this pass, but the chip and licence searches below run for
        // every key.
        if (PBSystemFunctions.IsNumber(ls_key_id))
        {
            ll_key_id = PBSystemFunctions.Long(ls_key_id);
            // Six output slots in the select's column order. After the call, slots 0 to 5 are read
            // back into ls_type through ls_chip_no.
            IPBValue[] __valbuf0;
            (__valbuf0 = new IPBValue[6])[0] = ls_type;
            __valbuf0[1] = ls_breed;
            __valbuf0[2] = ls_colour;
            __valbuf0[3] = ls_description;
            __valbuf0[4] = ls_animal_name;
            __valbuf0[5] = ls_chip_no;
            {
                // Single-row select by animal_ctr. Whether a row was found is known only from
                // proptransobj.SQLCode, which is tested after the NULL checks below.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                            "select animal_type,breed_desc,colour_desc,description,animal_name,chip_no     from animaster    where animal_ctr = ",
                            " "
                        }, new IPBValue[] {
                            ll_key_id
                        }), new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)
                        }), new IPBValue[] {
                        ll_key_id
                    }, __valbuf0, new PBDataType[] {
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String
                    }, proptransobj);
                ls_type = (PBString) (__valbuf0[0]);
                ls_breed = (PBString) (__valbuf0[1]);
                ls_colour = (PBString) (__valbuf0[2]);
                ls_description = (PBString) (__valbuf0[3]);
                ls_animal_name = (PBString) (__valbuf0[4]);
                ls_chip_no = (PBString) (__valbuf0[5]);
            }
            // Each column is turned from NULL into empty text. In PowerBuilder, concatenating any
            // NULL yields NULL, so without these checks the whole description would be lost and
            // the != "" tests would not behave as intended.
            if (PBSystemFunctions.IsNull(ls_type))
            {
                ls_type = (PBString)"";
            }
            if (PBSystemFunctions.IsNull(ls_breed))
            {
                ls_breed = (PBString)"";
            }
            if (PBSystemFunctions.IsNull(ls_colour))
            {
                ls_colour = (PBString)"";
            }
            if (PBSystemFunctions.IsNull(ls_description))
            {
                ls_description = (PBString)"";
            }
            if (PBSystemFunctions.IsNull(ls_animal_name))
            {
                ls_animal_name = (PBString)"";
            }
            if (PBSystemFunctions.IsNull(ls_chip_no))
            {
                ls_chip_no = (PBString)"";
            }
            // Only SQLCode 0 adds an entry. A not-found (100) or an error code adds nothing from
            // this pass, and execution still continues to the chip and licence searches.
            if (proptransobj.SQLCode == (PBLong)0)
            {
                // key_id is the converted number turned back into text. For example, key "0042"
                // becomes 42 and is stored as "42".
                search_dets.key_id = PBSystemFunctions.String(ll_key_id);
                search_dets.result_type = ls_result_type;
                search_dets.result_code = (PBString)"pranimals";
                // Reset before the test, so an empty breed code leaves no breed text in this
                // entry.
                ls_breed_desc = (PBString)"";
                // The descriptor lookup runs only when the animal has a breed code. Otherwise the
                // breed part stays empty.
                if (ls_breed != (PBString)"")
                {
                    IPBValue[] __valbuf1;
                    (__valbuf1 = new IPBValue[1])[0] = ls_breed_desc;
                    {
                        // The animaster breed_desc value is used as a descriptor_value under
                        // descriptor_type '#ANIBRD'. The readable text comes from
                        // nucDescriptor.description.
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                    "select description     from nucDescriptor    where descriptor_type = '#ANIBRD'    and descriptor_value = ",
                                    " "
                                }, new IPBValue[] {
                                    ls_breed
                                }), new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false)
                                }), new IPBValue[] {
                                ls_breed
                            }, __valbuf1, new PBDataType[] {
                                PBDataType.String
                            }, proptransobj);
                        ls_breed_desc = (PBString) (__valbuf1[0]);
                    }
                    // With no description found, the breed part stays empty and gets no label.
                    // Otherwise a description such as "Labrador" becomes "Breed: Labrador".
                    if (PBSystemFunctions.IsNull(ls_breed_desc))
                    {
                        ls_breed_desc = (PBString)"";
                    }
                    else
                    {
                        ls_breed_desc = (PBString)"Breed: " + ls_breed_desc;
                    }
                }
                // Colour follows the same pattern as breed, using descriptor_type '#ANICLR' and
                // the label "Colour: ".
                ls_colour_desc = (PBString)"";
                if (ls_colour != (PBString)"")
                {
                    IPBValue[] __valbuf2;
                    (__valbuf2 = new IPBValue[1])[0] = ls_colour_desc;
                    {
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                    "select description     from nucDescriptor    where descriptor_type = '#ANICLR'    and descriptor_value = ",
                                    " "
                                }, new IPBValue[] {
                                    ls_colour
                                }), new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false)
                                }), new IPBValue[] {
                                ls_colour
                            }, __valbuf2, new PBDataType[] {
                                PBDataType.String
                            }, proptransobj);
                        ls_colour_desc = (PBString) (__valbuf2[0]);
                    }
                    if (PBSystemFunctions.IsNull(ls_colour_desc))
                    {
                        ls_colour_desc = (PBString)"";
                    }
                    else
                    {
                        ls_colour_desc = (PBString)"Colour: " + ls_colour_desc;
                    }
                }
                // The label is added to ls_chip_no itself, and only when a chip number exists. An
                // animal without a chip ends its description with "/".
                if (ls_chip_no != (PBString)"")
                {
                    ls_chip_no = (PBString)"Chip No: " + ls_chip_no;
                }
                // In this pass colour and description are joined by a single space, not "/ ".
                // Example: type "DOG", "Breed: Labrador", no colour, no description, name "Max",
                // chip "Chip No: 123". This gives "DOG/ Breed: Labrador/  / Max/Chip No: 123". The
                // outer Trim removes only leading and trailing spaces.
                ls_data = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_type) + (PBString)"/ " + 
                        PBSystemFunctions.Trim(ls_breed_desc) + (PBString)"/ " + 
                        PBSystemFunctions.Trim(ls_colour_desc) + (PBString)" " + 
                        PBSystemFunctions.Trim(ls_description) + (PBString)"/ " + 
                        PBSystemFunctions.Trim(ls_animal_name + (PBString)"/" + ls_chip_no));
                search_dets.description = ls_data;
                // Appends at UpperBound + 1. If the list holds 3 entries, i becomes 4 and
                // Extend(4) makes room for the new clone.
                i = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                i++;
                (ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int) i)] = PBSystemFunctions.PBClone(search_dets);
            }
        }
        // Reset so the first fetched chip number goes to index 1 of lsa_chips.
        i = (PBLong)0;
        string in_exp_0 = "__DBVARPrefix_c1";
          IPBValue[] in_args_0;

        in_args_0 = new IPBValue[1];
        in_args_0[0] = ls_key_id;
        // This cursor reads chip_no values equal to the raw key text. It runs for numeric and
        // non-numeric keys alike, so a numeric key can produce entries here as well as in the
        // first pass.
        c_get_animal_details = new DBCursor(in_exp_0, new string[] {
                    "select chip_no from animaster where chip_no = ",
                    " "
                }, in_args_0, proptransobj);
        if (c_get_animal_details == null)
        {
            string in_exp_1 = "__DBVARPrefix_c1";
              IPBValue[] in_args_1;

            in_args_1 = new IPBValue[1];
            in_args_1[0] = ls_key_id;
            c_get_animal_details = new DBCursor(in_exp_1, new string[] {
                        "select chip_no from animaster where chip_no = ",
                        " "
                    }, in_args_1, proptransobj);
        }
        // The cursor is opened here and closed after the loop, before the per-chip selects reuse
        // proptransobj.
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_get_animal_details);
        // The do-while fetches at least once and stops on the first nonzero SQLCode. That is 100
        // when the rows run out, or a negative code on error.
        do
        {
            IPBValue[] __valbuf3;
            (__valbuf3 = new IPBValue[1])[0] = ls_chip_no;
            {
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_get_animal_details, new DBStatement(new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false)
                        }, DBFetchDirection.Next), new PBDataType[] {
                        PBDataType.String
                    }, __valbuf3);
                ls_chip_no = (PBString) (__valbuf3[0]);
            }
            // Only successful fetches are kept. The final fetch that ends the loop stores nothing.
            if (proptransobj.SQLCode == (PBLong)0)
            {
                // i is incremented before Extend, so elements land at 1..n, matching
                // PowerBuilder's 1-based arrays. For example, two matching rows give lsa_chips[1]
                // and lsa_chips[2], and UpperBound is 2.
                i++;
                (lsa_chips)[lsa_chips.Extend((int) i)] = ls_chip_no;
            }
        }
        while (!(((bool) (proptransobj.SQLCode != (PBLong)0))));
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_get_animal_details);
        // When no row matched, UpperBound is 0 and the whole chip pass is skipped.
        if (PBSystemFunctions.UpperBound(lsa_chips) > 0)
        {
            // The loop bound is read again on each pass. The array is not changed inside the loop,
            // so the loop runs once per collected chip number.
            for (PBLong lx = ll_ctr = (PBLong)1;lx <= PBSystemFunctions.UpperBound(lsa_chips);lx+=((PBLong)1))
            {
                ll_ctr = lx;
                {
                    // ls_chip_no is replaced by the plain fetched value, which drops any "Chip No:
                    // " label added in the first pass.
                    ls_chip_no = (PBString) (lsa_chips[ll_ctr]);
                    // Unlike the first pass, the sixth output slot is animal_ctr, read as a Long
                    // into ll_key_id. The chip number is already known from the array.
                    IPBValue[] __valbuf4;
                    (__valbuf4 = new IPBValue[6])[0] = ls_type;
                    __valbuf4[1] = ls_breed;
                    __valbuf4[2] = ls_colour;
                    __valbuf4[3] = ls_description;
                    __valbuf4[4] = ls_animal_name;
                    __valbuf4[5] = ll_key_id;
                    {
                        // Single-row select by chip_no. Its SQLCode is tested after the NULL
                        // checks to decide whether this chip adds an entry.
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                    "select animal_type,breed_desc,colour_desc,description,animal_name,animal_ctr     from animaster    where chip_no = ",
                                    " "
                                }, new IPBValue[] {
                                    ls_chip_no
                                }), new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false)
                                }), new IPBValue[] {
                                ls_chip_no
                            }, __valbuf4, new PBDataType[] {
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.Long
                            }, proptransobj);
                        ls_type = (PBString) (__valbuf4[0]);
                        ls_breed = (PBString) (__valbuf4[1]);
                        ls_colour = (PBString) (__valbuf4[2]);
                        ls_description = (PBString) (__valbuf4[3]);
                        ls_animal_name = (PBString) (__valbuf4[4]);
                        // key_id for this entry comes from the matched row's animal_ctr, not from
                        // the search key.
                        ll_key_id = (PBLong) (__valbuf4[5]);
                    }
                    // Five columns are normalised here. ls_chip_no comes from the array, so it is
                    // not a result column of this select.
                    if (PBSystemFunctions.IsNull(ls_type))
                    {
                        ls_type = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_breed))
                    {
                        ls_breed = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_colour))
                    {
                        ls_colour = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_description))
                    {
                        ls_description = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_animal_name))
                    {
                        ls_animal_name = (PBString)"";
                    }
                    // Same gate as the first pass: only a successful select produces an entry, and
                    // a failed one moves on to the next chip.
                    if (proptransobj.SQLCode == (PBLong)0)
                    {
                        search_dets.key_id = PBSystemFunctions.String(ll_key_id);
                        search_dets.result_type = ls_result_type;
                        search_dets.result_code = (PBString)"pranimals";
                        // Cleared for each chip, so a breed description from the previous animal
                        // cannot carry over to one without a breed code.
                        ls_breed_desc = (PBString)"";
                        if (ls_breed != (PBString)"")
                        {
                            IPBValue[] __valbuf5;
                            (__valbuf5 = new IPBValue[1])[0] = ls_breed_desc;
                            {
                                // Same '#ANIBRD' descriptor lookup as in the first pass, keyed by
                                // this animal's breed code.
                                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                            "select description     from nucDescriptor    where descriptor_type = '#ANIBRD'    and descriptor_value = ",
                                            " "
                                        }, new IPBValue[] {
                                            ls_breed
                                        }), new DBOutputVarInfo[] {
                                            new DBOutputVarInfo(false)
                                        }), new IPBValue[] {
                                        ls_breed
                                    }, __valbuf5, new PBDataType[] {
                                        PBDataType.String
                                    }, proptransobj);
                                ls_breed_desc = (PBString) (__valbuf5[0]);
                            }
                            if (PBSystemFunctions.IsNull(ls_breed_desc))
                            {
                                ls_breed_desc = (PBString)"";
                            }
                            else
                            {
                                ls_breed_desc = (PBString)"Breed: " + ls_breed_desc;
                            }
                        }
                        // Cleared for each chip, so a colour description from the previous animal
                        // cannot carry over to one without a colour code.
                        ls_colour_desc = (PBString)"";
                        if (ls_colour != (PBString)"")
                        {
                            IPBValue[] __valbuf6;
                            (__valbuf6 = new IPBValue[1])[0] = ls_colour_desc;
                            {
                                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                            "select description     from nucDescriptor    where descriptor_type = '#ANICLR'    and descriptor_value = ",
                                            " "
                                        }, new IPBValue[] {
                                            ls_colour
                                        }), new DBOutputVarInfo[] {
                                            new DBOutputVarInfo(false)
                                        }), new IPBValue[] {
                                        ls_colour
                                    }, __valbuf6, new PBDataType[] {
                                        PBDataType.String
                                    }, proptransobj);
                                ls_colour_desc = (PBString) (__valbuf6[0]);
                            }
                            if (PBSystemFunctions.IsNull(ls_colour_desc))
                            {
                                ls_colour_desc = (PBString)"";
                            }
                            else
                            {
                                ls_colour_desc = (PBString)"Colour: " + ls_colour_desc;
                            }
                        }
                        // The chip number comes from the array without a label, so the label is
                        // added fresh for each chip.
                        if (ls_chip_no != (PBString)"")
                        {
                            ls_chip_no = (PBString)"Chip No: " + ls_chip_no;
                        }
                        // Here every part is separated by "/ ". Example: "DOG", "Breed: Labrador",
                        // "Colour: Black", "Friendly", name "Max", chip "Chip No: 123". This gives
                        // "DOG/ Breed: Labrador/ Colour: Black/ Friendly/ Max/Chip No: 123".
                        ls_data = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_type) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_breed_desc) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_colour_desc) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_description) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_animal_name + (PBString)"/" + ls_chip_no));
                        // Stored as plain text, the same as in the first pass.
                        search_dets.description = ls_data;
                        // Appends one past the current UpperBound, the same as in the first pass,
                        // so entries keep the order in which they were found.
                        i = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                        i++;
                        (ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int) i)] = PBSystemFunctions.PBClone(search_dets);
                    }
                }
            }
        }
        // Reset so licence numbers fill lsa_licence from index 1.
        i = (PBLong)0;
        string in_exp_2 = "__DBVARPrefix_c2";
          IPBValue[] in_args_2;

        in_args_2 = new IPBValue[1];
        in_args_2[0] = ls_key_id;
        // Reads licence_no values equal to the raw key text. It runs for every key, after the chip
        // pass has finished.
        c_licence_animal_details = new DBCursor(in_exp_2, new string[] {
                    "select licence_no from animaster where licence_no = ",
                    " "
                }, in_args_2, proptransobj);
        if (c_licence_animal_details == null)
        {
            string in_exp_3 = "__DBVARPrefix_c2";
              IPBValue[] in_args_3;

            in_args_3 = new IPBValue[1];
            in_args_3[0] = ls_key_id;
            c_licence_animal_details = new DBCursor(in_exp_3, new string[] {
                        "select licence_no from animaster where licence_no = ",
                        " "
                    }, in_args_3, proptransobj);
        }
        // Opened after the chip cursor is closed, and closed again before the per-licence selects.
        PBSQL.Open(PBSession.CurrentSession.rtthis, c_licence_animal_details);
        // Same fetch loop as for chips: it stops on the first nonzero SQLCode and keeps only
        // fetches that returned 0.
        do
        {
            IPBValue[] __valbuf7;
            (__valbuf7 = new IPBValue[1])[0] = ls_empty;
            {
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_licence_animal_details, new DBStatement(new DBOutputVarInfo[] {
                            new DBOutputVarInfo(false)
                        }, DBFetchDirection.Next), new PBDataType[] {
                        PBDataType.String
                    }, __valbuf7);
                ls_empty = (PBString) (__valbuf7[0]);
            }
            if (proptransobj.SQLCode == (PBLong)0)
            {
                // Pre-increment gives 1-based indexes, so n matching rows give an UpperBound of n.
                i++;
                (lsa_licence)[lsa_licence.Extend((int) i)] = ls_empty;
            }
        }
        while (!(((bool) (proptransobj.SQLCode != (PBLong)0))));
        PBSQL.Close(PBSession.CurrentSession.rtthis, c_licence_animal_details);
        // With no licence match, this last pass adds nothing and the method ends.
        if (PBSystemFunctions.UpperBound(lsa_licence) > 0)
        {
            for (PBLong lx = ll_ctr = (PBLong)1;lx <= PBSystemFunctions.UpperBound(lsa_licence);lx+=((PBLong)1))
            {
                ll_ctr = lx;
                {
                    // Each collected licence number drives one single-row select of the animal's
                    // details.
                    ls_licence_no = (PBString) (lsa_licence[ll_ctr]);
                    // The output slots match the chip pass: five text columns, then animal_ctr as
                    // a Long.
                    IPBValue[] __valbuf8;
                    (__valbuf8 = new IPBValue[6])[0] = ls_type;
                    __valbuf8[1] = ls_breed;
                    __valbuf8[2] = ls_colour;
                    __valbuf8[3] = ls_description;
                    __valbuf8[4] = ls_animal_name;
                    __valbuf8[5] = ll_key_id;
                    {
                        // Single-row select by licence_no. Only its SQLCode decides whether this
                        // licence adds an entry.
                        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                    "select animal_type,breed_desc,colour_desc,description,animal_name,animal_ctr     from animaster    where licence_no = ",
                                    " "
                                }, new IPBValue[] {
                                    ls_licence_no
                                }), new DBOutputVarInfo[] {
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false),
                                    new DBOutputVarInfo(false)
                                }), new IPBValue[] {
                                ls_licence_no
                            }, __valbuf8, new PBDataType[] {
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.String,
                                PBDataType.Long
                            }, proptransobj);
                        ls_type = (PBString) (__valbuf8[0]);
                        ls_breed = (PBString) (__valbuf8[1]);
                        ls_colour = (PBString) (__valbuf8[2]);
                        ls_description = (PBString) (__valbuf8[3]);
                        ls_animal_name = (PBString) (__valbuf8[4]);
                        // key_id for this entry is the animal_ctr of the row matched by licence.
                        ll_key_id = (PBLong) (__valbuf8[5]);
                    }
                    // Five columns are normalised from NULL to empty text for the same
                    // concatenation reason as in the earlier passes.
                    if (PBSystemFunctions.IsNull(ls_type))
                    {
                        ls_type = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_breed))
                    {
                        ls_breed = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_colour))
                    {
                        ls_colour = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_description))
                    {
                        ls_description = (PBString)"";
                    }
                    if (PBSystemFunctions.IsNull(ls_animal_name))
                    {
                        ls_animal_name = (PBString)"";
                    }
                    // Only SQLCode 0 produces an entry. Any other code skips this licence and
                    // moves on to the next.
                    if (proptransobj.SQLCode == (PBLong)0)
                    {
                        // The same key_id, result_type and result_code fields are filled as in the
                        // earlier passes.
                        search_dets.key_id = PBSystemFunctions.String(ll_key_id);
                        search_dets.result_type = ls_result_type;
                        search_dets.result_code = (PBString)"pranimals";
                        ls_breed_desc = (PBString)"";
                        // The breed lookup runs only when the animal has a breed code, as before.
                        if (ls_breed != (PBString)"")
                        {
                            IPBValue[] __valbuf9;
                            (__valbuf9 = new IPBValue[1])[0] = ls_breed_desc;
                            {
                                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                            "select description     from nucDescriptor    where descriptor_type = '#ANIBRD'    and descriptor_value = ",
                                            " "
                                        }, new IPBValue[] {
                                            ls_breed
                                        }), new DBOutputVarInfo[] {
                                            new DBOutputVarInfo(false)
                                        }), new IPBValue[] {
                                        ls_breed
                                    }, __valbuf9, new PBDataType[] {
                                        PBDataType.String
                                    }, proptransobj);
                                ls_breed_desc = (PBString) (__valbuf9[0]);
                            }
                            if (PBSystemFunctions.IsNull(ls_breed_desc))
                            {
                                ls_breed_desc = (PBString)"";
                            }
                            else
                            {
                                ls_breed_desc = (PBString)"Breed: " + ls_breed_desc;
                            }
                        }
                        // Colour text is cleared and rebuilt for each licence match, using the
                        // same '#ANICLR' lookup.
                        ls_colour_desc = (PBString)"";
                        if (ls_colour != (PBString)"")
                        {
                            IPBValue[] __valbuf10;
                            (__valbuf10 = new IPBValue[1])[0] = ls_colour_desc;
                            {
                                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                                            "select description     from nucDescriptor    where descriptor_type = '#ANICLR'    and descriptor_value = ",
                                            " "
                                        }, new IPBValue[] {
                                            ls_colour
                                        }), new DBOutputVarInfo[] {
                                            new DBOutputVarInfo(false)
                                        }), new IPBValue[] {
                                        ls_colour
                                    }, __valbuf10, new PBDataType[] {
                                        PBDataType.String
                                    }, proptransobj);
                                ls_colour_desc = (PBString) (__valbuf10[0]);
                            }
                            if (PBSystemFunctions.IsNull(ls_colour_desc))
                            {
                                ls_colour_desc = (PBString)"";
                            }
                            else
                            {
                                ls_colour_desc = (PBString)"Colour: " + ls_colour_desc;
                            }
                        }
                        if (ls_chip_no != (PBString)"")
                        {
                            ls_chip_no = (PBString)"Chip No: " + ls_chip_no;
                        }
                        // The description is joined with "/ " separators, the same way as in the
                        // chip pass.
                        ls_data = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_type) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_breed_desc) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_colour_desc) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_description) + (PBString)"/ " + 
                                PBSystemFunctions.Trim(ls_animal_name + (PBString)"/" + ls_chip_no));
                        // Only in this pass is the description passed through
                        // c__f_encode_base64_string.f_encode_base64_string before it is stored.
                        // The first two passes store the plain text.
                        search_dets.description = c__f_encode_base64_string.f_encode_base64_string(ls_data);
                        // The new entry is appended after all entries from the earlier passes and
                        // any earlier calls.
                        i = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                        i++;
                        (ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int) i)] = PBSystemFunctions.PBClone(search_dets);
                    }
                }
            }
        }
    }
}
