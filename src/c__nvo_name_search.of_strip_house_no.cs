/*
 * Extracts a numeric street number from free-text house-number strings using PowerBuilder string
 * functions. Both methods work only on their argument and share no state. Each tries a fixed
 * sequence of cuts around "/", "-" and spaces, tests each piece with IsNumber, and finally tries
 * dropping one trailing character. of_strip_house_no falls back to its whole input, while
 * of_get_house_no first skips past unit-type keywords and falls back to an empty string.
 */
using Sybase.PowerBuilder;

[PBGroup("nvo_name_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl")]
public partial class c__nvo_name_search : PBNonVisualObject {
    [PBFunction("of_strip_house_no", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_strip_house_no(PBString a_full_house_no) {
        PBLong ll_pos;
        PBLong _ll_len;
        // Holds the piece currently under test, and later steps keep cutting it down, so its value
        // carries from one branch to the next.
        PBString _ls_part = PBString.DefaultValue;
        PBString ls_number = PBString.DefaultValue;

        ll_pos = PBSystemFunctions.Pos(a_full_house_no, "/");
        if (ll_pos > 0) {
            _ls_part = PBSystemFunctions.Mid(a_full_house_no, ll_pos + 1);
            if (PBSystemFunctions.IsNumber(_ls_part)) {
                ls_number = _ls_part;
            }
        }
        if (ll_pos == 0) {
            ll_pos = PBSystemFunctions.Pos(a_full_house_no, "-");
            if (ll_pos > 0) {
                _ls_part = PBSystemFunctions.Mid(a_full_house_no, 1, ll_pos - 1);
                if (PBSystemFunctions.IsNumber(_ls_part)) {
                    ls_number = _ls_part;
                }
            }
        } else {
            // Only reached when a "/" was found: a part such as "12A-14" after the slash is cut
            // back to the text before its first "-".
            if (!PBSystemFunctions.IsNumber(_ls_part)) {
                ll_pos = PBSystemFunctions.Pos(_ls_part, "-");
                if (ll_pos > 0) {
                    _ls_part = PBSystemFunctions.Mid(_ls_part, 1, ll_pos - 1);
                    if (PBSystemFunctions.IsNumber(_ls_part)) {
                        ls_number = _ls_part;
                    }
                }
            }
        }
        // When neither "/" nor "-" produced a piece, the whole input is tested instead, so "12A"
        // still reaches the trailing-character step.
        if (_ls_part == "") {
            _ls_part = a_full_house_no;
        }
        // Drops exactly one trailing character, so "12A" gives "12" but "12AB" does not give a
        // number.
        if (!PBSystemFunctions.IsNumber(_ls_part)) {
            _ll_len = PBSystemFunctions.Len(_ls_part);
            _ls_part = PBSystemFunctions.Left(_ls_part, _ll_len - 1);
            if (PBSystemFunctions.IsNumber(_ls_part)) {
                ls_number = _ls_part;
            }
        }
        // Nothing numeric was found, so the input is returned unchanged.
        if (!PBSystemFunctions.IsNumber(_ls_part)) {
            ls_number = a_full_house_no;
        }

        return ls_number;
    }

    [PBFunction("of_get_house_no", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_get_house_no(PBString a_house_suffix) {
        PBString ls_number;
        PBString ls_suffix;
        PBString ls_test1;
        PBString ls_test2;
        PBLong ll_pos;
        PBLong ll_pos2;
        PBLong _ll_len;

        ls_suffix = a_house_suffix;
        if (ls_suffix != "") {
            // Only the first 25 characters are searched.
            if (PBSystemFunctions.Len(ls_suffix) > 25) {
                ls_suffix = PBSystemFunctions.Left(ls_suffix, 25);
            }

            ls_test1 = ls_suffix;

            // Keywords are matched on an upper-cased copy but cut from the original text. Each
            // match overwrites ls_test1, so when several keywords occur the last one in this list
            // decides; for example, OUTSIDE wins over UNIT.
            ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "UNIT");
            if (ll_pos != 0) {
                ls_test1 = PBSystemFunctions.Mid(ls_suffix, ll_pos + 4);
            }
            ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "FLAT");
            if (ll_pos != 0) {
                ls_test1 = PBSystemFunctions.Mid(ls_suffix, ll_pos + 4);
            }
            ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "LEVEL");
            if (ll_pos != 0) {
                ls_test1 = PBSystemFunctions.Mid(ls_suffix, ll_pos + 5);
            }
            ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "SHOP");
            if (ll_pos != 0) {
                ls_test1 = PBSystemFunctions.Mid(ls_suffix, ll_pos + 4);
            }
            ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "SUITE");
            if (ll_pos != 0) {
                ls_test1 = PBSystemFunctions.Mid(ls_suffix, ll_pos + 5);
            }
            ll_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_suffix), "OUTSIDE");
            if (ll_pos != 0) {
                ls_test1 = PBSystemFunctions.Mid(ls_suffix, ll_pos + 7);
            }

            // After a "/", the number is the text that follows it, or the first value of a range
            // such as "12-14".
            ll_pos = PBSystemFunctions.Pos(ls_test1, "/");
            if (ll_pos != 0) {
                ls_test2 = PBSystemFunctions.Mid(ls_test1, ll_pos + 1);
                if (PBSystemFunctions.IsNumber(ls_test2)) {
                    ls_number = ls_test2;
                    return ls_number;
                }
                ll_pos = PBSystemFunctions.Pos(ls_test2, "-");
                if (ll_pos != 0) {
                    ls_test2 = PBSystemFunctions.Left(ls_test2, ll_pos - 1);
                    if (PBSystemFunctions.IsNumber(ls_test2)) {
                        ls_number = ls_test2;
                        return ls_number;
                    }
                }
            }
            ll_pos = PBSystemFunctions.Pos(ls_test1, "-");
            if (ll_pos != 0) {
                // The search for a space starts four characters before the dash, so at most three
                // characters between that space and the dash are isolated. For ls_test1 " 3
                // 12-14", the dash is at 6 and the space at 3, so "12" is returned.
                ll_pos2 = PBSystemFunctions.Pos(ls_test1, " ", ll_pos - 4);
                if (ll_pos2 != 0 && ll_pos2 < ll_pos) {
                    ls_test2 = PBSystemFunctions.Mid(ls_test1, ll_pos2 + 1, ll_pos - ll_pos2 - 1);
                    if (PBSystemFunctions.IsNumber(ls_test2)) {
                        ls_number = ls_test2;
                        return ls_number;
                    }
                } else {
                    // Without such a space, the whole text before the dash is tried.
                    ls_test2 = PBSystemFunctions.Left(ls_test1, ll_pos - 1);
                    if (PBSystemFunctions.IsNumber(ls_test2)) {
                        ls_number = ls_test2;
                        return ls_number;
                    }
                }
            }
            // Otherwise the first word is tried.
            ll_pos = PBSystemFunctions.Pos(ls_test1, " ");
            if (ll_pos != 0) {
                ls_test2 = PBSystemFunctions.Left(ls_test1, ll_pos - 1);
                if (PBSystemFunctions.IsNumber(ls_test2)) {
                    ls_number = ls_test2;
                    return ls_number;
                }
            }
            // One trailing letter is dropped here too, so "7B" gives "7".
            if (!PBSystemFunctions.IsNumber(ls_test1)) {
                _ll_len = PBSystemFunctions.Len(ls_test1);
                ls_test2 = PBSystemFunctions.Left(ls_test1, _ll_len - 1);
                if (PBSystemFunctions.IsNumber(ls_test2)) {
                    ls_number = ls_test2;
                    return ls_number;
                }
            }
            if (!PBSystemFunctions.IsNumber(ls_test1)) {
                ls_number = "";
            } else {
                ls_number = ls_test1;
            }
        } else {
            // Empty input yields an empty result.
            ls_number = "";
        }

        return ls_number;
    }
}
