    /*
     * Builds a display string for a house number from its number, prefix, suffix and
     * property-system code, for name searches. When both prefix and suffix are empty the result is
     * always an empty string, whatever the number or code. Otherwise a base text is built by
     * joining the present parts with slashes; a positive number is included, while zero or a
     * negative number is left out. The property-system code can then replace that base text: codes
     * C and G keep only the prefix, and codes B, D, M and L rebuild it from the prefix with either
     * the suffix or the number.
     */
    using Sybase.PowerBuilder;
    using System;
    using System.Windows.Forms;

    public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject
    {

        /// <summary>
        /// Example: house_no 12, prefix "A", suffix "B" and another code gives "A/12/B"; suffix
        /// "-14" instead gives "A/12-14"; code "B" with prefix "A" and suffix "C" gives "A/C",
        /// dropping the number.
        /// </summary>
        [ PBFunction( "of_build_suffix", PBModifier.Public, PBFunctionType.Function ) ]
        public virtual PBString of_build_suffix( PBLong house_no, PBString suffix, PBString prefix, PBString prop_sys )
        {
            // Holds the one-based position of the first hyphen in the suffix, or 0 when there is
            // none; it only decides whether the suffix is appended with or without a slash.
            PBInt li_pos = PBInt.DefaultValue;
            // Starts as the default value and is always assigned on both branches before the
            // return.
            PBString ls_result = PBString.DefaultValue;
            // The prefix and suffix are compared against the empty string directly, so a value of
            // spaces counts as present and is joined in.
            PBString ls_suffix = PBString.DefaultValue;
            // A prefix without a suffix still gives "A/12" for a positive number, but only "A" for
            // zero or below before the code rules apply.
            PBString ls_prefix = PBString.DefaultValue;
            // Begins as the number's text and is rebuilt step by step; for zero or a negative
            // number it is cleared, so only the prefix and suffix remain, such as "A/B" or just
            // "B".
            PBString ls_hno = PBString.DefaultValue;
            // Codes C and G set the result to the prefix alone, so with only a suffix given they
            // return an empty string; codes outside the seven listed keep the slash-joined text.
            PBString ls_prop_sys = PBString.DefaultValue;

            // ls_suffix = suffix
            ls_suffix = suffix;
            // ls_prefix = prefix
            ls_prefix = prefix;
            // ls_prop_sys = prop_sys
            ls_prop_sys = prop_sys;
            // ls_hno = string(house_no)
            ls_hno = PBSystemFunctions.String( house_no );
            // if ls_suffix = '' and ls_prefix = '' then
            if ( (bool)(ls_suffix == new PBString("") & ls_prefix == new PBString("")) )
            {
                // ls_result = ''
                ls_result = new PBString("");
            }
            // else
            else
            {
                // if house_no > 0 then
                if ( (bool)(house_no > (PBLong)new PBInt(0)) )
                {
                    // if ls_prefix <> '' then
                    if ( (bool)(ls_prefix != new PBString("")) )
                    {
                        // ls_hno = ls_prefix + '/' + ls_hno
                        ls_hno = ls_prefix + new PBString("/") + ls_hno;
                    }
                    // if ls_suffix <> '' then
                    if ( (bool)(ls_suffix != new PBString("")) )
                    {
                        // li_pos = pos(ls_suffix, '-')
                        li_pos = (PBInt)PBSystemFunctions.Pos( ls_suffix, new PBString("-") );
                        // if li_pos > 0 then
                        if ( (bool)((PBLong)li_pos > (PBLong)new PBInt(0)) )
                        {
                            // ls_hno = ls_hno + ls_suffix
                            ls_hno = ls_hno + ls_suffix;
                        }
                        else
                        {
                            // ls_hno = ls_hno + '/' + ls_suffix
                            ls_hno = ls_hno + new PBString("/") + ls_suffix;
                        }
                    }
                }
                // else
                else
                {
                    // ls_hno = ''
                    ls_hno = new PBString("");
                    // if ls_prefix <> '' then
                    if ( (bool)(ls_prefix != new PBString("")) )
                    {
                        // ls_hno = ls_prefix
                        ls_hno = ls_prefix;
                    }
                    // if ls_suffix <> '' then
                    if ( (bool)(ls_suffix != new PBString("")) )
                    {
                        // if ls_hno <> '' then
                        if ( (bool)(ls_hno != new PBString("")) )
                        {
                            // ls_hno = ls_hno + '/' + ls_suffix
                            ls_hno = ls_hno + new PBString("/") + ls_suffix;
                        }
                        else
                        {
                            // ls_hno = ls_suffix
                            ls_hno = ls_suffix;
                        }
                    }
                }
                // if ls_prop_sys = 'C' or ls_prop_sys = 'G' then
                if ( (bool)(ls_prop_sys == new PBString("C") | ls_prop_sys == new PBString("G")) )
                {
                    // ls_hno = ls_prefix
                    ls_hno = ls_prefix;
                }
                // if ls_prop_sys = 'B' or ls_prop_sys = 'D'  or ls_prop_sys = 'M' or ls_prop_sys = 'L' then
                if ( (bool)(ls_prop_sys == new PBString("B") | ls_prop_sys == new PBString("D") | ls_prop_sys == new PBString("M") | ls_prop_sys == new PBString("L")) )
                {
                    // if ls_prefix = '' then
                    if ( (bool)(ls_prefix == new PBString("")) )
                    {
                        // if ls_suffix = '' then
                        if ( (bool)(ls_suffix == new PBString("")) )
                        {
                            // ls_hno = string(house_no)
                            ls_hno = PBSystemFunctions.String( house_no );
                        }
                        else
                        {
                            // ls_hno = ls_suffix
                            ls_hno = ls_suffix;
                        }
                    }
                    else
                    {
                        // if ls_suffix = '' then
                        if ( (bool)(ls_suffix == new PBString("")) )
                        {
                            // ls_hno = ls_prefix + '/' + string(house_no)
                            ls_hno = ls_prefix + new PBString("/") + PBSystemFunctions.String( house_no );
                        }
                        else
                        {
                            // ls_hno = ls_prefix + '/' + ls_suffix
                            ls_hno = ls_prefix + new PBString("/") + ls_suffix;
                        }
                    }
                }
                // ls_result = ls_hno
                ls_result = ls_hno;
            }
            // The empty string here means either that both prefix and suffix were empty, or that a
            // C or G code met an empty prefix.
            return ls_result;
        }

    }
