using System;
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{
    #region "Functions"
    [PBFunctionAttribute("of_split_address", PBModifier.Public, PBFunctionType.Subroutine)]
    public virtual void of_split_address(PBString a_orig_address, ref PBString a_house_no, ref PBString a_house_suffix, ref PBString a_street, ref PBString a_type)
    {
        //  Function: of_split_address
        //  Arguments: a_orig_address         string    value            
        //               a_house_no             string    reference  
        //               a_house_suffix         string    reference
        //               a_street                     string    reference  
        //               a_type                      string    reference
        PBString ls_address = PBString.DefaultValue;
        PBString ls_house_number = PBString.DefaultValue;
        PBString ls_unit_number = PBString.DefaultValue;
        PBString ls_street = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBUnboundedStringArray lb_address_parts = new PBUnboundedStringArray();
        PBUnboundedStringArray lb_empty_parts = new PBUnboundedStringArray();
        PBString ls_token = PBString.DefaultValue;
        PBString ls_precis = PBString.DefaultValue;
        PBString ls_unit_precis = PBString.DefaultValue;
        PBInt li_i = PBInt.DefaultValue;
        PBInt li_pos = PBInt.DefaultValue;
        PBLong ll_max_part = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBLong ll_len = PBLong.DefaultValue;
        PBBoolean lb_more_to_process = PBBoolean.DefaultValue;
        PBBoolean lb_suffix_found = PBBoolean.DefaultValue;

        // Trim spaces from the start and end of the original string
        ls_address = PBSystemFunctions.Trim(a_orig_address);
        // Initilize position of first token to zero
        li_pos = 0;
        ls_precis = PBSystemFunctions.Trim(ls_address);
        ls_house_number = "";
        ls_street = "";
        ls_type = "";
        // Clear the array variables
        lb_address_parts.AssignFrom(lb_empty_parts);
        lb_more_to_process = true;

        //  break up address into tokens
        while (lb_more_to_process == PBBoolean.True)
        {
            // f_get_token takes ls_precis by reference and shortens it. The loop stops at the
            // first empty token returned.
            ls_token = c__f_get_token.f_get_token(ref ls_precis, " ");
            if (ls_token == "")
            {
                lb_more_to_process = false;
            }
            else
            {
                // li_i starts at 0, so the first token goes into element 1. The unbounded array
                // grows as tokens are stored.
                li_i = li_i + 1;
                lb_address_parts[li_i] = ls_token;
            }
        }

        // Check for PO Box type address where we don't want to parse it
        ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_address), "PO BOX");
        if (ll_pos > 0)
        {
            ls_street = ls_address;
        }
        else
        {
        // Now we need to parse the tokens and apply a few base rules
        // We have one token, its the street name
            ll_max_part = PBSystemFunctions.UpperBound(lb_address_parts);
            if (ll_max_part == 0)
            {
                ls_street = "";
                ls_type = "";
                ls_unit_number = "";
                ls_house_number = "";
            }
            else
            {
                if (ll_max_part == 1)
                {
                    ls_street = lb_address_parts[1];
                    // Two tokens - most common case is that we have a number =first, and a street =second
                    // If this is true, we are done, otherwise, we have to go into some special processing
                }
                else
                {
                    if (ll_max_part == 2)
                    {
                        // With two tokens, a first token that passes of_is_valid_suffix is taken
                        // as the house number and the second as the street. Otherwise the pair is
                        // read as street name then street type.
                        if (of_is_valid_suffix(lb_address_parts[1]) == PBBoolean.True)
                        {
                            ls_house_number = lb_address_parts[1];
                            ls_street = lb_address_parts[2];
                        }
                        else
                        {
                            ls_house_number = "";
                            ls_unit_number = "";
                            ls_street = lb_address_parts[1];
                            ls_type = lb_address_parts[2];
                        }
                    }
                    else
                    {
                        if (ll_max_part == 3)
                        {
                            // Three tokens are always read as number, street, type, without any
                            // check.
                            ls_house_number = lb_address_parts[1];
                            ls_street = lb_address_parts[2];
                            ls_type = lb_address_parts[3];
                        }
                        else
                        {
                            // If we have more than three tokens, our side is the possibility of having a long unit number which is made up
                            // of more than one parts (eg. Unit Q) or something similar to 48-50 Absolute Ave Penrith, where there is a suffix
                            // that will need to be splitted off and the final result would be (Street Number = 48, Suffix= 50, Street = 'Absolute' and TYPE = 'Ave')
                            // start at end of address list and try to find first one that is a suffix
                            for (ll_max_part = PBSystemFunctions.UpperBound(lb_address_parts) - 1; ll_max_part >= 1; ll_max_part += -1)
                            {
                                lb_suffix_found = of_is_valid_suffix(lb_address_parts[ll_max_part]);
                                if (lb_suffix_found == PBBoolean.True)
                                {
                                    break;
                                }
                            }
                            if (lb_suffix_found == PBBoolean.True)
                            {
                                // once we have found a valid suffix
                                for (li_i = 1; li_i <= ll_max_part; li_i += 1)
                                {
                                    // Every token up to and including the suffix gets a trailing
                                    // space, which is trimmed after the loop. For "48-50 Absolute Ave
                                    // Penrith" with "48-50" as the suffix, ls_unit_number is "48-50".
                                    ls_unit_number = ls_unit_number + lb_address_parts[li_i] + " ";
                                }
                                ls_unit_number = PBSystemFunctions.Trim(ls_unit_number);
                                // check for unit and "C/-" flats, in such case the text after "Unit" or "C/-" becomes the house number
                                ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unit_number), "UNIT");
                                if (ll_pos != 0)
                                {
                                    // Mid copies from just past "UNIT" and the result is trimmed.
                                    // For "Unit 5" it gives "5".
                                    ls_house_number = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_unit_number, ll_pos + 4));
                                }
                                // This check runs after the UNIT check, so when both appear the
                                // text after "C/-" wins.
                                ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unit_number), "C/-");
                                if (ll_pos != 0)
                                {
                                    ls_house_number = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_unit_number, ll_pos + 3));
                                }
                                // if house number is blank, we'll put all string in the house number which would then be parsable from that strange format
                                if (ls_house_number == "")
                                {
                                    // With no UNIT or C/- marker, the whole joined prefix
                                    // becomes the house number.
                                    ls_house_number = ls_unit_number;
                                }
                                //     Now build up the string as normal where the house number has the unit syntax and the Street
                                //     Name/type is built up from what is left
                                li_i = (PBInt)(ll_max_part + 1);
                                // The tokens between the suffix and the last token are joined into
                                // the street, each with a leading space, and the street is trimmed
                                // afterwards. The last token always becomes the type.
                                while (li_i <= PBSystemFunctions.UpperBound(lb_address_parts))
                                {
                                    if (li_i < PBSystemFunctions.UpperBound(lb_address_parts))
                                    {
                                        ls_street = ls_street + " " + lb_address_parts[li_i];
                                    }
                                    else
                                    {
                                        ls_type = lb_address_parts[li_i];
                                    }
                                    li_i = li_i + 1;
                                }
                                ls_street = PBSystemFunctions.Trim(ls_street);
                            }
                            else
                            {
                                // no Unit -  simply assign it all + the street number, we'll reparse it later through standard routines
                                ls_street = PBSystemFunctions.Trim(ls_address);
                                ls_unit_number = "";
                            }
                        }
                    }
                }
            }

            // With three tokens or fewer, a house number that is not a number (eg. 1W in 1W Oxford St)
            // is split into its numeric part and its suffix
            if (PBSystemFunctions.UpperBound(lb_address_parts) <= 3)
            {
                if (PBSystemFunctions.IsNumber(ls_house_number) == PBBoolean.False)
                {
                    // Let's get the length of our 1st Part
                    ll_len = PBSystemFunctions.Len(ls_house_number);
                    // Let's trim the last character and store the rest
                    ls_unit_precis = PBSystemFunctions.Left(ls_house_number, ll_len - 1);
                    // Check if the rest is a number
                    if (PBSystemFunctions.IsNumber(ls_unit_precis) == PBBoolean.True)
                    {
                        ls_unit_number = ls_house_number;
                        ls_house_number = ls_unit_precis;
                    }
                    else
                    {
                        // Check if the whole 1st part is a valid suffix
                        if (of_is_valid_suffix(ls_house_number) == PBBoolean.True)
                        {
                            ls_unit_number = ls_house_number;
                        }
                    }
                }
            }

            // When nothing set a unit or suffix, it falls back to the house number, so "12 High
            // St" returns "12" in both outputs.
            if (ls_unit_number == "")
            {
                ls_unit_number = ls_house_number;
            }
        }

        // ls_unit_number is returned through a_house_suffix.
        a_house_no = ls_house_number;
        a_street = ls_street;
        a_type =  ls_type;
        a_house_suffix = ls_unit_number;
    }
    #endregion
}
