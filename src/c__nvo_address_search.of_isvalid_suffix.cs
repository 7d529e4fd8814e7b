/*
 * Decides whether an address suffix is acceptable. After upper-casing, it accepts text containing
 * UNIT, FLAT, LEVEL, SHOP or LOT, a number after a slash (optionally ending at a dash), a number
 * before the first dash, a number with one trailing character, or a plain number.
 */
using Sybase.PowerBuilder;
[PBGroup("nvo_address_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_address_search : PBNonVisualObject {
    [PBFunction("of_isvalid_suffix", PBModifier.None, PBFunctionType.Function)]
    public virtual PBBoolean of_isvalid_suffix(PBString suffix) {
        PBBoolean valid = PBBoolean.DefaultValue;
        PBString test = PBString.DefaultValue;
        PBString left = PBString.DefaultValue;
        PBLong pos_value = PBLong.DefaultValue;
        PBLong str_len = PBLong.DefaultValue;

        valid = new PBBoolean(false);
        // Upper-casing makes every later test case-insensitive, so "unit 3" becomes "UNIT 3" and
        // matches.
        test = PBSystemFunctions.Upper(suffix);
        pos_value = PBSystemFunctions.Pos(test, new PBString("UNIT"));
        // A keyword match sets valid but does not return. Later steps only ever set true, so the
        // match survives to the final return.
        if (pos_value != new PBInt(0)) { valid = new PBBoolean(true); }
        pos_value = PBSystemFunctions.Pos(test, new PBString("FLAT"));
        if (pos_value != new PBInt(0)) { valid = new PBBoolean(true); }
        pos_value = PBSystemFunctions.Pos(test, new PBString("LEVEL"));
        if (pos_value != new PBInt(0)) { valid = new PBBoolean(true); }
        pos_value = PBSystemFunctions.Pos(test, new PBString("SHOP"));
        if (pos_value != new PBInt(0)) { valid = new PBBoolean(true); }
        pos_value = PBSystemFunctions.Pos(test, new PBString("LOT"));
        if (pos_value != new PBInt(0)) { valid = new PBBoolean(true); }

        pos_value = PBSystemFunctions.Pos(test, new PBString("/"));
        if (pos_value != new PBInt(0)) {
            // Mid from one past the slash keeps the rest of the text, so "3/12" gives "12", which
            // is numeric and returns true.
            left = PBSystemFunctions.Mid(test, pos_value + new PBInt(1));
            if (PBSystemFunctions.IsNumber(left)) {
                valid = new PBBoolean(true);
                return valid;   // no need to do any more
            }
            pos_value = PBSystemFunctions.Pos(left, new PBString("-"));
            if (pos_value != new PBInt(0)) {
                left = PBSystemFunctions.Left(left, pos_value - new PBInt(1));
                if (PBSystemFunctions.IsNumber(left)) {
                    valid = new PBBoolean(true);
                    return valid;   // no need to do any more
                }
            }
        }

        pos_value = PBSystemFunctions.Pos(test, new PBString("-"));
        if (pos_value != new PBInt(0)) {
            // Only the first dash counts, so "12-14B" gives "12" and is accepted.
            left = PBSystemFunctions.Left(test, pos_value - new PBInt(1));
            if (PBSystemFunctions.IsNumber(left)) {
                valid = new PBBoolean(true);
                return valid;   // no need to do any more
            }
        }

        // for things like 89A, 89B, 89C

        if (PBSystemFunctions.IsNumber(test) == new PBBoolean(false)) {
            str_len = PBSystemFunctions.Len(test);
            // Dropping the last character turns "89A" into "89".
            left = PBSystemFunctions.Left(test, str_len - new PBInt(1));
            if (PBSystemFunctions.IsNumber(left)) {
                valid = new PBBoolean(true);
                return valid;   // no need to do any more

            }
        }

        // A plain number such as "89" skips the branch above and is accepted here.
        if (PBSystemFunctions.IsNumber(test) == new PBBoolean(true)) {
            valid = new PBBoolean(true);
        }
        return valid;
    }
}
