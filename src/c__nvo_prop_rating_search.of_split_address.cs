using Sybase.PowerBuilder;

public partial class c__nvo_prop_rating_search : PBNonVisualObject
{
     #region Functions
    /// <summary>
    /// Splits an address into house number, suffix, street and type by counting space-separated
    /// tokens.
    /// </summary>
    [PBFunction("of_split_address", PBModifier.None, PBFunctionType.Other)]
    public virtual void of_split_address(PBString a_orig_address, ref PBString a_house_no, ref PBString a_house_suffix, ref PBString a_street, ref PBString a_type)
    {
        PBString s_address = PBString.DefaultValue;
        PBString s_street = PBString.DefaultValue;
        PBString s_type = PBString.DefaultValue;
        PBString s_house_no = PBString.DefaultValue;
        PBUnboundedStringArray sa_addresssplit = new PBUnboundedStringArray();
        PBUnboundedStringArray sa_empty = new PBUnboundedStringArray();
        PBString s_temp = PBString.DefaultValue;
        PBString s_working = PBString.DefaultValue;
        PBString s_tempsuffix = PBString.DefaultValue;
        PBInt i_pos = PBInt.DefaultValue;
        PBInt i_index = PBInt.DefaultValue;
        PBLong l_len = PBLong.DefaultValue;
        PBLong l_pos = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBBoolean b_continue = PBBoolean.DefaultValue;
        PBBoolean b_isSuff = PBBoolean.DefaultValue;

        // Purpose:Splits a string - usually an address into its constituent parts

        s_address = PBSystemFunctions.Trim(a_orig_address);
        i_pos = new PBInt(0);
        s_working = PBSystemFunctions.Trim(s_address); // trim it so we dont have spaces at the front
        s_street = new PBString("");
        s_type = new PBString("");
        s_house_no = new PBString("");
        // Copying the empty array resets the token list before tokenising.
        PBCopyHelper.Copy(sa_empty, sa_addresssplit);
        b_continue = new PBBoolean(true);
        // i_index starts at 0, so the first token is stored at index 1. Tokenising stops at the
        // first empty token.
        do
        {
            s_temp = c__f_get_token.f_get_token(ref s_working, new PBString(" "));
            if (s_temp == new PBString(""))
            {
                b_continue = new PBBoolean(false);
            }
            else
            {
                i_index++;
                sa_addresssplit[sa_addresssplit.Extend((int)i_index)] = s_temp;
            }
        }
        while (b_continue == new PBBoolean(true))  ;
        // Any "PO BOX", in any case, keeps the whole trimmed address as the street. The suffix
        // fallback below is also skipped, so every other output stays empty.
        if (PBSystemFunctions.Pos(PBSystemFunctions.Upper(s_address), new PBString("PO BOX")) > new PBInt(0))
        {
            s_street = s_address;
        }
        else
        {
            if (PBSystemFunctions.UpperBound(sa_addresssplit.Array) == new PBInt(0))
            {
                s_street = new PBString("");
                s_type = new PBString("");
                s_house_no = new PBString("");
                s_tempsuffix = new PBString("");
            }
            else if (PBSystemFunctions.UpperBound(sa_addresssplit.Array) == new PBInt(1))
            {
                s_street = sa_addresssplit[new PBInt(1)];
            }
            else if (PBSystemFunctions.UpperBound(sa_addresssplit.Array) == new PBInt(2))
            {
                // With two tokens, the first is the house number only if of_is_valid_suffix
                // accepts it. Otherwise the pair is street and type.
                if (of_is_valid_suffix(sa_addresssplit[new PBInt(1)]) == new PBBoolean(true))
                {
                    s_house_no = sa_addresssplit[new PBInt(1)];
                    s_street = sa_addresssplit[new PBInt(2)];
                }
                else
                {
                    s_house_no = new PBString("");
                    s_tempsuffix = new PBString("");
                    s_street = sa_addresssplit[new PBInt(1)];
                    s_type = sa_addresssplit[new PBInt(2)];
                }
            }
            else if (PBSystemFunctions.UpperBound(sa_addresssplit.Array) == new PBInt(3))
            {
                // With three tokens the split goes purely by position, e.g. "12 High St" gives 12,
                // High, St.
                s_house_no = sa_addresssplit[new PBInt(1)];
                s_street = sa_addresssplit[new PBInt(2)];
                s_type = sa_addresssplit[new PBInt(3)];
            }
            else
            {
                // With four or more tokens the search runs backwards from the second-last token.
                // The last token is never tested and always becomes the type.
                for (i = PBSystemFunctions.UpperBound(sa_addresssplit.Array) - new PBInt(1); i >= new PBInt(1); i += new PBInt(-1))
                {
                    b_isSuff = of_is_valid_suffix(sa_addresssplit[i]);
                    if (b_isSuff == new PBBoolean(true))
                    {
                        break;
                    }
                }
                if (b_isSuff == new PBBoolean(true))
                {
                    for (i_index = new PBInt(1); i_index <= i; i_index += (short)1)
                    {
                        // Each token is followed by a space, so s_tempsuffix always ends with one.
                        s_tempsuffix += sa_addresssplit[i_index] + " ";
                    }
                    // For "Unit 3 ", Pos gives 1 and Mid from 5 gives " 3 ", with its spaces kept.
                    l_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(s_tempsuffix), new PBString("UNIT"));
                    if (l_pos != new PBInt(0))
                    {
                        s_house_no = PBSystemFunctions.Mid(s_tempsuffix, l_pos + (int)new PBInt(4));
                    }
                    // "C/-" is checked after "UNIT", so when both appear it decides the house
                    // number.
                    l_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(s_tempsuffix), new PBString("C/-"));
                    if (l_pos != new PBInt(0))
                    {
                        s_house_no = PBSystemFunctions.Mid(s_tempsuffix, l_pos + (int)new PBInt(3));
                    }
                    if (s_house_no == new PBString(""))
                    {
                        s_house_no = s_tempsuffix;
                    }
                    for (i_index = (int)(i + (int)new PBInt(1)); i_index <= PBSystemFunctions.UpperBound(sa_addresssplit.Array); i_index += (short)1)
                    {
                        if (i_index < PBSystemFunctions.UpperBound(sa_addresssplit.Array))
                        {
                            // Each street token is prefixed with a space, so the street here
                            // begins with one.
                            s_street += new PBString(" ") + sa_addresssplit[i_index];
                        }
                        else
                        {
                            s_type = sa_addresssplit[i_index];
                        }
                    }
                }
                else
                {
                    // When no suffix token is found, the whole address is the street and the type
                    // stays empty.
                    s_street = PBSystemFunctions.Trim(s_address);
                    s_tempsuffix = new PBString("");
                }
            }
            // Only for three tokens or fewer: a trailing letter is split off. "12A" gives house
            // number 12 and suffix "12A".
            if (PBSystemFunctions.UpperBound(sa_addresssplit.Array) <= new PBInt(3))
            {
                if (!PBSystemFunctions.IsNumber(s_house_no))
                {
                    l_len = PBSystemFunctions.Len(s_house_no);
                    s_temp = PBSystemFunctions.Left(s_house_no, l_len - new PBInt(1));
                    if (PBSystemFunctions.IsNumber(s_temp))
                    {
                        s_tempsuffix = s_house_no;
                        s_house_no = s_temp;
                    }
                    else if (of_is_valid_suffix(s_house_no) == new PBBoolean(true))
                    {
                        s_tempsuffix = s_house_no;
                    }
                }
            }
            // With no suffix found, the suffix repeats the house number. It is empty only when the
            // house number is.
            if (s_tempsuffix == new PBString(""))
            {
                s_tempsuffix = s_house_no;
            }
        }
        // The outputs are assigned only here, once, and always, including the PO BOX case.
        a_house_no = s_house_no;
        a_street = s_street;
        a_type = s_type;
        a_house_suffix = s_tempsuffix;
    }

    #endregion

}
