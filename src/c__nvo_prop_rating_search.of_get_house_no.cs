/*
 * Turns a free-text house or unit address suffix into a bare numeric street number, and walks the
 * property address rows linked to the current name record, tidying each row's house number,
 * street, postcode and assessment number text. of_get_house_no removes a unit-style keyword
 * prefix, then tries the number after a slash, the number around a dash, the first word and the
 * text minus its last character. It returns the first candidate that passes IsNumber, or an empty
 * string. of_get_propgov_addr_dets opens a cursor on proptransobj filtered by il_name_ctr, fetches
 * until SQLCode turns nonzero, and then closes the cursor.
 */
#region Imports
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
#endregion

public partial class c__nvo_prop_rating_search : PBNonVisualObject
{
/// <summary>
/// Candidates are tried in a fixed order and the first numeric one is returned, so reordering the
/// blocks below changes which number is picked for inputs that fit more than one form, such as
/// "3/12-14". An empty input returns an empty string.
/// </summary>
public virtual PBString of_get_house_no(PBString a_house_suffix)
{
            PBString v_house_number = PBString.DefaultValue;

PBString lv_temp_string = PBString.DefaultValue;

PBString lv_spare_house_no = PBString.DefaultValue;

PBLong lv_pos = PBLong.DefaultValue;

PBLong lv_pos2 = PBLong.DefaultValue;

PBLong lv_low_pos = PBLong.DefaultValue;

lv_temp_string = a_house_suffix;

if (lv_temp_string != new PBString(""))
{
    // Input longer than 25 characters is cut to its first 25 before any keyword search.
    if (PBSystemFunctions.Len(lv_temp_string) > new PBInt(25))
    {
        lv_temp_string = PBSystemFunctions.Left(lv_temp_string, new PBInt(25));
    }
    lv_spare_house_no = lv_temp_string;
    // Each keyword search runs case-insensitively on the full text, not on the result of the
    // previous cut. When several keywords occur, the last matching one in this list decides the
    // remainder. The remainder starts right after the keyword, so it usually keeps a leading
    // space: "Unit 3/12" gives " 3/12".
    lv_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_temp_string), new PBString("UNIT"));
    if (lv_pos != new PBInt(0))
    {
        lv_spare_house_no = PBSystemFunctions.Mid(lv_temp_string, lv_pos + new PBInt(4));
    }
    lv_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_temp_string), new PBString("FLAT"));
    if (lv_pos != new PBInt(0))
    {
        lv_spare_house_no = PBSystemFunctions.Mid(lv_temp_string, lv_pos + new PBInt(4));
    }
    lv_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_temp_string), new PBString("LEVEL"));
    if (lv_pos != new PBInt(0))
    {
        lv_spare_house_no = PBSystemFunctions.Mid(lv_temp_string, lv_pos + new PBInt(5));
    }
    lv_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_temp_string), new PBString("SHOP"));
    if (lv_pos != new PBInt(0))
    {
        lv_spare_house_no = PBSystemFunctions.Mid(lv_temp_string, lv_pos + new PBInt(4));
    }
    lv_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_temp_string), new PBString("SUITE"));
    if (lv_pos != new PBInt(0))
    {
        lv_spare_house_no = PBSystemFunctions.Mid(lv_temp_string, lv_pos + new PBInt(5));
    }
    lv_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(lv_temp_string), new PBString("OUTSIDE"));
    if (lv_pos != new PBInt(0))
    {
        lv_spare_house_no = PBSystemFunctions.Mid(lv_temp_string, lv_pos + new PBInt(7));
    }
    // In the slash form, the part after the first slash is the street number. " 3/12" gives "12".
    // " 3/12-14" is not numeric after the slash, so the dash check returns "12", the part before
    // the dash.
    lv_pos = PBSystemFunctions.Pos(lv_spare_house_no, new PBString("/"));
    if (lv_pos != new PBInt(0))
    {
        lv_temp_string = PBSystemFunctions.Mid(lv_spare_house_no, lv_pos + new PBInt(1));
        if (PBSystemFunctions.IsNumber(lv_temp_string))
        {
            v_house_number = lv_temp_string;
            return v_house_number;
        }
        else
        {
            lv_pos = PBSystemFunctions.Pos(lv_temp_string, new PBString("-"));
            if (lv_pos != new PBInt(0))
            {
                lv_temp_string = PBSystemFunctions.Left(lv_temp_string, lv_pos - new PBInt(1));
                if (PBSystemFunctions.IsNumber(lv_temp_string))
                {
                    v_house_number = lv_temp_string;
                    return v_house_number;
                }
            }
        }
    }
    lv_pos = PBSystemFunctions.Pos(lv_spare_house_no, new PBString("-"));
    if (lv_pos != new PBInt(0))
    {
        // The search for a space starts four characters before the dash, so only a short word
        // right before the dash is taken. For "Lot 12-14" the dash is at 7, the search starts at 3
        // and finds the space at 4, and Mid(5, 2) gives "12".
        lv_pos2 = PBSystemFunctions.Pos(lv_spare_house_no, new PBString(" "), lv_pos - new PBInt(4));
        if (lv_pos2 != new PBInt(0)&lv_pos2 < lv_pos)
        {
            lv_temp_string = PBSystemFunctions.Mid(lv_spare_house_no, lv_pos2 + new PBInt(1), lv_pos - lv_pos2 - new PBInt(1));
            if (PBSystemFunctions.IsNumber(lv_temp_string))
            {
                v_house_number = lv_temp_string;
                return v_house_number;
            }
        }
        else
        {
            // If there is no space in that window, or the space lies after the dash, everything
            // before the dash is tried, so "12-14" gives "12".
            lv_temp_string = PBSystemFunctions.Left(lv_spare_house_no, lv_pos - new PBInt(1));
            if (PBSystemFunctions.IsNumber(lv_temp_string))
            {
                v_house_number = lv_temp_string;
                return v_house_number;
            }
        }
    }
    // The text before the first space is tried next, so "12 Main" gives "12".
    lv_pos = PBSystemFunctions.Pos(lv_spare_house_no, new PBString(" "));
    if (lv_pos != new PBInt(0))
    {
        lv_temp_string = PBSystemFunctions.Left(lv_spare_house_no, lv_pos - new PBInt(1));
        if (PBSystemFunctions.IsNumber(lv_temp_string))
        {
            v_house_number = lv_temp_string;
            return v_house_number;
        }
    }
    // A single trailing character is dropped, so "12A" yields "12". Only one character is removed,
    // so "12AB" falls through and ends as an empty string.
    if (!PBSystemFunctions.IsNumber(lv_spare_house_no))
    {
        lv_low_pos = PBSystemFunctions.Len(lv_spare_house_no);
        lv_temp_string = PBSystemFunctions.Left(lv_spare_house_no, lv_low_pos - new PBInt(1));
        if (PBSystemFunctions.IsNumber(lv_temp_string))
        {
            v_house_number = lv_temp_string;
            return v_house_number;
        }
    }
    // As a last resort, the remainder itself is returned if it is wholly numeric; otherwise the
    // result is an empty string.
    if (!PBSystemFunctions.IsNumber(lv_spare_house_no))
    {
        v_house_number = new PBString("");
    }
    else
        v_house_number = lv_spare_house_no;
}
else
    v_house_number = new PBString("");

return v_house_number;
}

/// <summary>
/// Reads each address row joined through merit_name_associations to the name id in il_name_ctr, and
/// normalises its fields into local variables, one row at a time.
/// </summary>
public virtual void of_get_propgov_addr_dets()
{
    PBLong lv_found_property = PBLong.DefaultValue;

PBLong lv_house_no_pos = PBLong.DefaultValue;

PBLong lv_postcode_number = PBLong.DefaultValue;

PBLong lv_return_code = PBLong.DefaultValue;

PBLong lv_sql_code = PBLong.DefaultValue;

PBDecimal lv_assess_number = new PBDecimal(new decimal(0), 6);

PBString lv_house_number_1 = PBString.DefaultValue;

PBString lv_house_number_2 = PBString.DefaultValue;

PBString lv_street_name = PBString.DefaultValue;

PBString lv_street_type = PBString.DefaultValue;

PBString lv_street_type_abbrev = PBString.DefaultValue;

PBString lv_assess_no_string = PBString.DefaultValue;

PBString lv_postcode = PBString.DefaultValue;

PBString lv_houserng = PBString.DefaultValue;

c__db_connection_result merit_dbca = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
// The connection result is replaced by a clone of what of_connect_prop_sys2 returns. The cursor
// below runs on proptransobj.
merit_dbca = PBSystemFunctions.PBClone(of_connect_prop_sys2());


// The statement text is split around its one bound value, il_name_ctr, which becomes the
// entity_name_address_id filter.
DBCursor c1 = new DBCursor("__DBVARPrefix_c1", 
    new string[]{"   select distinct (mna.assessment_id),mpa.assess_number,addr_house_number_1,addr_house_number,street_namex,street_type_name,   street_type_abbreviation,locality_name,locality_postcode    from merit_name_associations mna,merit_property_addresses mpa    where mna.assessment_id = mpa.assessment_id    and mna.entity_name_address_id = ", 
    " "}, new IPBValue[]{il_name_ctr}, proptransobj);
if (c1 == null)
{
    c1 = new DBCursor("__DBVARPrefix_c1", 
        new string[]{"   select distinct (mna.assessment_id),mpa.assess_number,addr_house_number_1,addr_house_number,street_namex,street_type_name,   street_type_abbreviation,locality_name,locality_postcode    from merit_name_associations mna,merit_property_addresses mpa    where mna.assessment_id = mpa.assessment_id    and mna.entity_name_address_id = ", 
        " "}, new IPBValue[]{il_name_ctr}, proptransobj);
}
PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
// Seeding the code with 0 lets the loop make its first fetch. Any nonzero SQLCode from a fetch,
// including the end of rows, ends the loop.
lv_sql_code = new PBInt(0);
while ((lv_sql_code == new PBInt(0)))
{
    // The fetch fills these nine variables by position from the nine selected columns. The select
    // list, this array, the type array and the read-back below must keep the same order and
    // length.
    IPBValue[] lv_fetch_values = new IPBValue[]{lv_found_property, lv_assess_number, lv_return_code, lv_house_number_1, lv_house_number_2, lv_street_name, lv_street_type, lv_street_type_abbrev, lv_postcode_number};
    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, 
        new DBStatement(
        new DBOutputVarInfo[]{
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)}, 
        DBFetchDirection.Next), 
        new PBDataType[]{PBDataType.Long, PBDataType.Int, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long},
        lv_fetch_values);
    lv_found_property = (PBLong)lv_fetch_values[0];
    lv_assess_number = (PBDecimal)lv_fetch_values[1];
    lv_return_code = (PBLong)lv_fetch_values[2];
    lv_house_number_1 = (PBString)lv_fetch_values[3];
    lv_house_number_2 = (PBString)lv_fetch_values[4];
    lv_street_name = (PBString)lv_fetch_values[5];
    lv_street_type = (PBString)lv_fetch_values[6];
    lv_street_type_abbrev = (PBString)lv_fetch_values[7];
    lv_postcode_number = (PBLong)lv_fetch_values[8];
    lv_sql_code = proptransobj.SQLCode;
    // Rows are processed only when the fetch succeeded. The values left by the final, failing
    // fetch are ignored.
    if (lv_sql_code == new PBInt(0))
    {
        if (PBSystemFunctions.IsNull(lv_return_code))
        {
            lv_houserng = new PBString("");
        }
        else
        {
            lv_houserng = PBSystemFunctions.String(lv_return_code);
        }
        // When house number 1 is null or empty, it falls back to the text of lv_return_code, or to
        // an empty string when that is null.
        if (PBSystemFunctions.IsNull(lv_house_number_1) | lv_house_number_1 == new PBString(""))
        {
            lv_house_number_1 = lv_houserng;
        }
        if (PBSystemFunctions.IsNull(lv_house_number_2))
        {
            lv_house_number_2 = new PBString("");
        }
        if (PBSystemFunctions.IsNull(lv_street_name))
        {
            lv_street_name = new PBString("");
        }
        if (PBSystemFunctions.IsNull(lv_street_type_abbrev))
        {
            lv_street_type_abbrev = new PBString("");
        }
        if (PBSystemFunctions.IsNull(lv_postcode_number))
        {
            lv_postcode = new PBString("");
        }
        else
        {
            lv_postcode = PBSystemFunctions.String(lv_postcode_number);
        }
        if (!(PBSystemFunctions.IsNull(lv_street_type) | lv_street_type == new PBString("")))
        {
            // Keeps only the text before the first case-sensitive match of the street type as a
            // whole word, trimmed. For example, "Main Street" with "Street" gives "Main". If there
            // is no match, the text is left as is.
            lv_house_no_pos = PBSystemFunctions.Pos(lv_house_number_2 + new PBString(" "), new PBString(" ") + lv_street_type + new PBString(" "));
            if (lv_house_no_pos > new PBInt(0))
            {
                lv_house_number_2 = PBSystemFunctions.Trim(PBSystemFunctions.Mid(lv_house_number_2, new PBInt(1), lv_house_no_pos - new PBInt(1)));
            }
        }
        // One specific site name takes the assessment number unpadded. Every other site pads it to
        // eight digits, so 1234 becomes "00001234".
        if (istr_site == new PBString("Southern Telnerel Shire Council"))
        {
            lv_assess_no_string = PBSystemFunctions.String(lv_assess_number);
        }
        else
        {
            lv_assess_no_string = PBSystemFunctions.String(lv_assess_number, new PBString("00000000"));
        }
        // WordCap capitalises the first letter of each word and lowercases the rest, so "MAIN ST"
        // becomes "Main St".
        lv_house_number_2 = PBSystemFunctions.WordCap(lv_house_number_2);
        lv_street_name = PBSystemFunctions.WordCap(lv_street_name);
        lv_street_type_abbrev = PBSystemFunctions.WordCap(lv_street_type_abbrev);
    }
}
// The cursor is closed after the loop, whichever SQLCode ended it.
PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
}
}
