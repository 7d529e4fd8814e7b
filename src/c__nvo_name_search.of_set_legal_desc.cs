/*
 * Looks up two pieces of text for a property number, both through the object's `proptransobj`
 * transaction. One method passes the number, with a few fixed arguments, to a scalar database
 * function and returns its text. The other reads the unit and house number columns of the
 * property's address row. It formats each group as number, suffix and an optional "-" range, and
 * joins the groups with "/" when both are present. Each method copies its query results back out
 * of the output array, and changes null strings to "" before using or returning them.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

    public partial class c__nvo_name_search : PBNonVisualObject
    {
    
        /// <summary>
        /// Reads a legal description by calling `dbo.funnucPropLegalDesc` with four arguments: the
        /// property number, a count of 1, the string "~" and the current date-time. Selecting from
        /// `sysfiles` with `fileid = 1` gives the scalar call one row to be evaluated against.
        /// </summary>
        [PBFunction("of_set_legal_desc", PBModifier.None)]
        public virtual PBString of_set_legal_desc(PBString a_property_no)
        {
            PBInt li_count;
            PBString ls_null;
            PBString ls_legclet;
            PBString ls_legdesc = PBString.DefaultValue;
            PBDateTime ldt_now;

            ls_legclet = a_property_no;
            li_count = new PBInt(1);
            ls_null = new PBString("~");
            // Today's date and the current time are joined into one datetime value, which is
            // passed as the last function argument.
            ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());

            // The order of the inputs must match the gaps between the five SQL fragments. The four
            // values are placed between them, one per gap.
            IPBValue[] lv_inputs = new IPBValue[] { ls_legclet, li_count, ls_null, ldt_now };
            IPBValue[] lv_outputs = new IPBValue[] { ls_legdesc };
            DBStatement lst_select = new DBStatement(
                new DBStatement(new string[] { "select dbo.funnucPropLegalDesc (", ",", ",", ",",
                    ")    from dbo.sysfiles (nolock)   where fileid = 1    " }, lv_inputs),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) });

            // `Select` fills `lv_outputs`, so the result is read back from index 0 instead of from
            // `ls_legdesc`.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                lst_select, lv_inputs, lv_outputs,
                new PBDataType[] { PBDataType.String }, proptransobj);
            ls_legdesc = (PBString)lv_outputs[0];

            // A null result from the function becomes "", so callers always receive a string to
            // work with.
            if (PBSystemFunctions.IsNull(ls_legdesc))
            {
                ls_legdesc = new PBString("");
            }

            return ls_legdesc;
        }
    
        /// <summary>
        /// Builds a unit and house number string for a property from its `nucaddress` row. For
        /// example, a unit part of "Unit 3A -5" and a house part of "12-14" give "Unit 3A
        /// -5/12-14".
        /// </summary>
        [PBFunction("of_proclaim_get_suffix", PBModifier.None)]
        public virtual PBString of_proclaim_get_suffix(PBString a_property_no)
        {
            PBString ls_a;
            PBString ls_unit_desc = PBString.DefaultValue;
            PBString ls_house_no = PBString.DefaultValue;
            PBString ls_result;
            PBString ls_address;
            PBString ls_utmp;
            PBString ls_hnosuffix = PBString.DefaultValue;
            PBString ls_hnotosuffix = PBString.DefaultValue;
            PBString ls_unsuffix = PBString.DefaultValue;
            PBString ls_untosuffix = PBString.DefaultValue;
            PBString ls_hnoto = PBString.DefaultValue;
            PBString ls_unumber = PBString.DefaultValue;
            PBString ls_unumberto = PBString.DefaultValue;
            PBString ls_deltmp = PBString.DefaultValue;
            PBLong ll_street_no = PBLong.DefaultValue;
            PBLong ll_hno = PBLong.DefaultValue;
            PBLong ll_hnoto = PBLong.DefaultValue;
            PBLong ll_unumber = PBLong.DefaultValue;
            PBLong ll_unumberto = PBLong.DefaultValue;

            Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue(PBPointer.HourGlass));
            ls_a = a_property_no;

            // The order of the outputs must match both the column order of the select and the
            // `PBDataType` array passed to `Select`.
            IPBValue[] lv_outputs = new IPBValue[]
            {
                ll_street_no, ll_hno, ls_hnosuffix, ll_hnoto, ls_hnotosuffix,
                ls_unit_desc, ll_unumber, ls_unsuffix, ll_unumberto, ls_untosuffix
            };
            IPBValue[] lv_inputs = new IPBValue[] { ls_a };

            // There is one `DBOutputVarInfo` for each of the ten selected columns.
            DBOutputVarInfo[] lv_outinfo = new DBOutputVarInfo[10];
            for (int li_idx = 0; li_idx < lv_outinfo.Length; li_idx++)
            {
                lv_outinfo[li_idx] = new DBOutputVarInfo(false);
            }

            DBStatement lst_select = new DBStatement(
                new DBStatement(new string[]
                {
                    "select street_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,   unit_desc,unit_no,unit_no_suffix,unit_no_to,unit_no_to_suffix     from nucaddress    WHERE property_no = ",
                    " "
                }, lv_inputs),
                lv_outinfo);

            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
                lst_select, lv_inputs, lv_outputs,
                new PBDataType[]
                {
                    PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String,
                    PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String
                },
                proptransobj);

            // Each value is cast back out of the array, because `Select` writes its results into
            // the array entries.
            ll_street_no = (PBLong)lv_outputs[0];
            ll_hno = (PBLong)lv_outputs[1];
            ls_hnosuffix = (PBString)lv_outputs[2];
            ll_hnoto = (PBLong)lv_outputs[3];
            ls_hnotosuffix = (PBString)lv_outputs[4];
            ls_unit_desc = (PBString)lv_outputs[5];
            ll_unumber = (PBLong)lv_outputs[6];
            ls_unsuffix = (PBString)lv_outputs[7];
            ll_unumberto = (PBLong)lv_outputs[8];
            ls_untosuffix = (PBString)lv_outputs[9];

            // Null suffixes and a null unit description become "", so the `!= ""` tests and the
            // joins below treat a missing value as empty.
            if (PBSystemFunctions.IsNull(ls_hnosuffix))
            {
                ls_hnosuffix = new PBString("");
            }
            if (PBSystemFunctions.IsNull(ls_hnotosuffix))
            {
                ls_hnotosuffix = new PBString("");
            }
            if (PBSystemFunctions.IsNull(ls_unsuffix))
            {
                ls_unsuffix = new PBString("");
            }
            if (PBSystemFunctions.IsNull(ls_untosuffix))
            {
                ls_untosuffix = new PBString("");
            }
            if (PBSystemFunctions.IsNull(ls_unit_desc))
            {
                ls_unit_desc = new PBString("");
            }
         
            // The unit part is built only when the unit number is not null and is above zero.
            // Otherwise the unit part is "".
            if (!PBSystemFunctions.IsNull(ll_unumber) & ll_unumber > new PBLong(0))
            {
                ls_unumber = PBSystemFunctions.String(ll_unumber);
                // Trailing spaces separate the pieces. For example, "Unit", 3, "A", 5 and "" give
                // "Unit " + "3" + "A " + "-" + "5" = "Unit 3A -5".
                if (ls_unit_desc != new PBString(""))
                {
                    ls_unit_desc += new PBString(" ");
                }
                if (ls_unsuffix != new PBString(""))
                {
                    ls_unsuffix += new PBString(" ");
                }
                // A positive to-number makes the unit a range and adds "-" before it. Without one,
                // the separator is "".
                if (!PBSystemFunctions.IsNull(ll_unumberto) & ll_unumberto > new PBLong(0))
                {
                    ls_deltmp = new PBString("-");
                    ls_unumberto = PBSystemFunctions.String(ll_unumberto);
                    if (ls_untosuffix != new PBString(""))
                    {
                        ls_untosuffix += new PBString(" ");
                    }
                }
                else
                {
                    ls_deltmp = new PBString("");
                }

                ls_address = ls_unit_desc + ls_unumber + ls_unsuffix + ls_deltmp + ls_unumberto +
                    ls_untosuffix;
            }
            else
            {
                ls_address = new PBString("");
            }
            // The house part follows the same pattern. For example, house number 12 with no suffix
            // and a to-number of 14 gives "12" + "-" + "14" = "12-14".
            if (!PBSystemFunctions.IsNull(ll_hno) & ll_hno > new PBLong(0))
            {
                ls_house_no = PBSystemFunctions.String(ll_hno);
                if (ls_hnosuffix != new PBString(""))
                {
                    ls_hnosuffix += new PBString(" ");
                }
                if (!PBSystemFunctions.IsNull(ll_hnoto) & ll_hnoto > new PBLong(0))
                {
                    ls_deltmp = new PBString("-");
                    ls_hnoto = PBSystemFunctions.String(ll_hnoto);
                    if (ls_hnotosuffix != new PBString(""))
                    {
                        ls_hnotosuffix += new PBString(" ");
                    }
                }
                else
                {
                    ls_deltmp = new PBString("");
                }

                // A suffix on the to-number keeps its trailing space. For example, a to-suffix of
                // "B" makes the part end "14B ", and the final `Trim` removes that space only when
                // it is at the end of the whole result.
                ls_utmp = ls_house_no + ls_hnosuffix + ls_deltmp + ls_hnoto + ls_hnotosuffix;
            }
            else
            {
                ls_utmp = new PBString("");
            }
            // "/" joins the two parts only when both are non-empty.
            if (ls_address != new PBString("") & ls_utmp != new PBString(""))
            {
                ls_result = PBSystemFunctions.Trim(ls_address + new PBString("/") + ls_utmp);
            }
            else
            {
                // When at least one part is empty, the parts are joined with a space and trimmed.
                // So a single part is returned on its own, and two empty parts give "".
                ls_result = PBSystemFunctions.Trim(ls_address + new PBString(" ") + ls_utmp);
            }

            return ls_result;
        }
    }
