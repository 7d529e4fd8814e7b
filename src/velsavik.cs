/*
 * Two PowerBuilder global functions that share no state and each work through the caller's
 * transaction or session. The first reads one nucaddress row by address counter and builds a short
 * text prefix from its floor, unit and house-number columns. It returns an empty string when the
 * query fails or the row has no property number. The second picks an interval type from a weekend
 * flag and a calendar name, then hands the due-date calculation to an nvo_interval instance.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_build_pro_suffix", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_build_pro_suffix : PBFunction_Object
{
    [PBFunction("f_rs_build_pro_suffix", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_build_pro_suffix(PBLong a_param, PBTransaction proptransobj) {
        PBLong l_error = PBLong.DefaultValue;
        PBLong l_house_no = PBLong.DefaultValue;
        PBLong l_house_no_to = PBLong.DefaultValue;
        PBLong l_address_ctr = PBLong.DefaultValue;
        PBLong l_unit_no = PBLong.DefaultValue;
        PBLong l_unit_no_to = PBLong.DefaultValue;
        PBLong l_floor_no = PBLong.DefaultValue;
        PBLong l_floor_no_to = PBLong.DefaultValue;
        PBLong l_street_no = PBLong.DefaultValue;
        PBLong l_property_no = PBLong.DefaultValue;
        PBString l_house_no_suffix = PBString.DefaultValue;
        PBString l_unit_desc = PBString.DefaultValue;
        PBString l_unit_no_suffix = PBString.DefaultValue;
        PBString l_unit_no_to_suffix = PBString.DefaultValue;
        PBString l_floor_desc = PBString.DefaultValue;
        PBString l_floor_suffix = PBString.DefaultValue;
        PBString l_floor_to_desc = PBString.DefaultValue;
        PBString l_house_no_to_suffix = PBString.DefaultValue;
        PBString l_floor_suffix_to = PBString.DefaultValue;
        PBString l_new_address = PBString.DefaultValue;
        l_address_ctr = a_param;
        l_new_address = "";
        // The SQL text is split where the bound address_ctr value goes, so the value sits between
        // these two pieces.
        string[] ls_1_1_snippets = new string[] {
            "select property_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,unit_desc,unit_no,unit_no_suffix,   unit_no_to,unit_no_to_suffix,floor_desc,floor_no,floor_suffix,floor_to_desc,floor_no_to,floor_suffix_to,street_no     from nucaddress    where address_ctr = ",
            "    "};
        // The order of these variables must match both the selected column order and the type
        // array passed to Select. Results are read back from this array by index below, not from
        // the locals.
        IPBValue[] x_icaa_1_1 = new IPBValue[] {l_property_no, l_house_no, l_house_no_suffix, l_house_no_to, l_house_no_to_suffix, l_unit_desc, l_unit_no, l_unit_no_suffix, l_unit_no_to, l_unit_no_to_suffix, l_floor_desc, l_floor_no, l_floor_suffix, l_floor_to_desc, l_floor_no_to, l_floor_suffix_to, l_street_no};
        IntPtr x_callerid_1_1 = PBSession.CurrentSession.rtthis;
        DBStatement ls_1_1_statement = new DBStatement(ls_1_1_snippets, new IPBValue[] {l_address_ctr});
        // One output descriptor per selected column; there are 17 columns, so 17 entries.
        DBOutputVarInfo[] x_outinfo_1_1 = new DBOutputVarInfo[17];
        for (int x_idx_1_1 = 0; x_idx_1_1 < x_outinfo_1_1.Length; x_idx_1_1++)
        {
            x_outinfo_1_1[x_idx_1_1] = new DBOutputVarInfo(false);
        }
        DBStatement ls_select1_1 = new DBStatement(ls_1_1_statement, x_outinfo_1_1);
        
        PBSQL.Select(x_callerid_1_1, ls_select1_1, ( new IPBValue[]{l_address_ctr}), x_icaa_1_1, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long}, proptransobj);
        l_property_no = (PBLong)x_icaa_1_1[0];
        l_house_no = (PBLong)x_icaa_1_1[1];
        l_house_no_suffix = (PBString)x_icaa_1_1[2];
        l_house_no_to = (PBLong)x_icaa_1_1[3];
        l_house_no_to_suffix = (PBString)x_icaa_1_1[4];
        l_unit_desc = (PBString)x_icaa_1_1[5];
        l_unit_no = (PBLong)x_icaa_1_1[6];
        l_unit_no_suffix = (PBString)x_icaa_1_1[7];
        l_unit_no_to = (PBLong)x_icaa_1_1[8];
        l_unit_no_to_suffix = (PBString)x_icaa_1_1[9];
        l_floor_desc = (PBString)x_icaa_1_1[10];
        l_floor_no = (PBLong)x_icaa_1_1[11];
        l_floor_suffix = (PBString)x_icaa_1_1[12];
        l_floor_to_desc = (PBString)x_icaa_1_1[13];
        l_floor_no_to = (PBLong)x_icaa_1_1[14];
        l_floor_suffix_to = (PBString)x_icaa_1_1[15];
        l_street_no = (PBLong)x_icaa_1_1[16];
        // Any nonzero SQLCode ends the function with an empty string. This covers both a database
        // error and no matching row.
        l_error = proptransobj.SQLCode;
        if (SS.CheckCondition(l_error != (PBLong)new PBInt(0)))
        {
            return l_new_address;
        }
        
        // Not a property address therefore no suffix.
        if (SS.CheckCondition(PBSystemFunctions.IsNull(l_property_no) | l_property_no < (PBLong)new PBInt(1)))
        {
            return l_new_address;
        }
        // Null strings are set to "" so that the later tests against "" and the concatenations
        // never see a null. The numeric columns are not replaced in this way.
        if (PBSystemFunctions.IsNull(l_floor_suffix_to))
        {
            l_floor_suffix_to = "";
        }
        if (PBSystemFunctions.IsNull(l_floor_suffix))
        {
            l_floor_suffix = "";
        }
        if (PBSystemFunctions.IsNull(l_floor_to_desc))
        {
            l_floor_to_desc = "";
        }
        if (PBSystemFunctions.IsNull(l_floor_desc))
        {
            l_floor_desc = "";
        }
        if (PBSystemFunctions.IsNull(l_unit_no_to_suffix))
        {
            l_unit_no_to_suffix = "";
        }
        if (PBSystemFunctions.IsNull(l_unit_no_suffix))
        {
            l_unit_no_suffix = "";
        }
        if (PBSystemFunctions.IsNull(l_unit_desc))
        {
            l_unit_desc = "";
        }
        if (PBSystemFunctions.IsNull(l_house_no_to_suffix))
        {
            l_house_no_to_suffix = "";
        }
        if (PBSystemFunctions.IsNull(l_house_no_suffix))
        {
            l_house_no_suffix = "";
        }
        // All address types require.(There are 4)
        if (SS.CheckCondition(l_street_no > (PBLong)new PBInt(0) & l_floor_no != (PBLong)new PBInt(0)))
        {
            if (SS.CheckCondition(l_floor_desc == ""))
            {
                l_new_address+="Floor";
            }
            else
            {
                l_new_address += l_floor_desc;
            }
            l_new_address=l_new_address + " " + PBSystemFunctions.String(l_floor_no);
            if (SS.CheckCondition(l_floor_suffix != ""))
            {
                l_new_address += l_floor_suffix;
            }
            // A floor range is added only when floor_no_to is nonzero. The second description is
            // optional and, when present, is followed by its own space.
            if (SS.CheckCondition(l_floor_no_to != (PBLong)new PBInt(0)))
            {
                l_new_address+=" to ";
                if (SS.CheckCondition(l_floor_to_desc != ""))
                {
                    l_new_address=l_new_address + l_floor_to_desc + " ";
                }
                l_new_address += PBSystemFunctions.String(l_floor_no_to);
                if (SS.CheckCondition(l_floor_suffix_to != ""))
                {
                    l_new_address += l_floor_suffix_to;
                }
            }
            l_new_address+=" ";
        }
        // All the different options for unit numbers.
        if (SS.CheckCondition(l_street_no > (PBLong)new PBInt(0) & (l_unit_no != (PBLong)new PBInt(0) | l_unit_no_suffix != "")))
        {
            if (SS.CheckCondition(l_unit_desc != ""))
            {
                l_new_address=l_new_address + l_unit_desc + " ";
            }
            else
            {
                if (SS.CheckCondition(l_unit_no > (PBLong)new PBInt(0)))
                {
                    l_new_address+="Unit ";
                }
            }
            if (SS.CheckCondition(l_unit_no > (PBLong)new PBInt(0)))
            {
                l_new_address += PBSystemFunctions.String(l_unit_no);
            }
            if (SS.CheckCondition(l_unit_no_suffix != ""))
            {
                l_new_address += l_unit_no_suffix;
            }
            // The dash appears when either the to-number or the to-suffix is present. For example,
            // unit 5 to 7 gives "Unit 5-7", and unit 5 with to-suffix "C" gives "Unit 5-C".
            if (SS.CheckCondition(l_unit_no_to > (PBLong)new PBInt(0) | l_unit_no_to_suffix != ""))
            {
                l_new_address+="-";
            }
            if (SS.CheckCondition(l_unit_no_to > (PBLong)new PBInt(0)))
            {
                l_new_address += PBSystemFunctions.String(l_unit_no_to);
            }
            if (SS.CheckCondition(l_unit_no_to_suffix != ""))
            {
                l_new_address += l_unit_no_to_suffix;
            }
            l_new_address+=" ";
        }
        // House segment. The to-suffix is appended even when house_no_to is zero, so house 10 with
        // to-suffix "B" gives "10B".
        if (SS.CheckCondition(l_street_no > (PBLong)new PBInt(0) & l_house_no != (PBLong)new PBInt(0)))
        {
            l_new_address += PBSystemFunctions.String(l_house_no);
            if (SS.CheckCondition(l_house_no_suffix != ""))
            {
                l_new_address += l_house_no_suffix;
            }
            if (SS.CheckCondition(l_house_no_to != (PBLong)new PBInt(0)))
            {
                l_new_address=l_new_address + "-" + PBSystemFunctions.String(l_house_no_to);
            }
            if (SS.CheckCondition(l_house_no_to_suffix != ""))
            {
                l_new_address += l_house_no_to_suffix;
            }
            l_new_address+=" ";
        }
        // Trim removes the trailing space left by the last segment. When no segment applied, the
        // result stays "".
        l_new_address = PBSystemFunctions.Trim(l_new_address);
        return l_new_address;
    }
}

[PBGroup("f_rs_calc_resp_day", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_calc_resp_day : PBFunction_Object
{
    [PBFunction("f_rs_calc_resp_day", PBModifier.Public, PBFunctionType.Function)]
    public static PBDateTime f_rs_calc_resp_day(PBDateTime a_assign, PBInt a_days, PBInt a_hours, PBString a_inc_sat, PBString a_inc_sun, PBString a_inc_hols, PBString a_inc_shols, PBString a_calendar, PBString a_wend_ind) {
        c__nvo_interval l_interval = null;
        PBDateTime l_return = PBDateTime.DefaultValue;
        PBInt l_interval_type = PBInt.DefaultValue;
        // The interval object is created through the current session rather than with new.
        l_interval = (c__nvo_interval)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__nvo_interval));
        l_interval_type = c__nvo_interval.daily;
        if (SS.CheckCondition(a_wend_ind == "Y"))
        {
            l_interval_type = c__nvo_interval.incweekends;
        }
        // This check runs after the weekend check, which is why a named calendar overrides
        // incweekends.
        if (SS.CheckCondition(!(PBSystemFunctions.IsNull(a_calendar) | a_calendar == "")))
        {
            l_interval_type = c__nvo_interval.calendar;
        }
        // All the inclusion flags and the calendar name pass through unchanged. If of_getduedate
        // leaves l_return unassigned, the default value is returned.
        l_interval.of_getduedate( a_assign, a_days, a_hours, a_inc_sat, a_inc_sun, a_inc_hols, a_inc_shols, l_interval_type, a_calendar, ref l_return);
        return l_return;
    }
}
