/*
 * Scans an HTML string for named anchors that open with `<a name="` and close with `" />`. Mode G
 * reads one anchor's name, and mode F splices the caller's s_data into the HTML after an anchor.
 * The function reads s_mode, s_data, s_html and s_position from the parameter structure and writes
 * its results into the working copy ls_params, which it returns. s_return becomes "END" when no
 * complete anchor is found from the given position, and any mode other than G or F returns the
 * copy unchanged.
 */
using Sybase.PowerBuilder;

// *** PowerBuilder Group Definition ***
[PBGroup("f_bm_get_fill_bms", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_bm_get_fill_bms : PBFunction_Object
{
    
    /// <summary>
    /// On success s_return keeps whatever value came in, because only the failure branches assign
    /// it.
    /// </summary>
    [PBFunction("f_bm_get_fill_bms", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_bm_gf_bms f_bm_get_fill_bms(c__st_bm_gf_bms a_params)
    {
		PBLong l_pos = PBLong.DefaultValue;
		PBLong l_pos_v2 = PBLong.DefaultValue;
		PBLong l_pos_v3 = PBLong.DefaultValue;
		PBLong l_len = PBLong.DefaultValue;
		PBString ls_mode = PBString.DefaultValue;
		PBString ls_html = PBString.DefaultValue;
		PBString ls_anchorstart = PBString.DefaultValue;
		PBString ls_anchorstop = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_val = PBString.DefaultValue;
		PBString ls_val_v3 = PBString.DefaultValue;
		PBString ls_val_v4 = PBString.DefaultValue;
		PBString ls_val_v5 = PBString.DefaultValue;

        // *** Local Variables
        c__st_bm_gf_bms ls_params = (c__st_bm_gf_bms)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_bm_gf_bms)); ;
        // *** End-of: Local Variables

        ls_params = PBSystemFunctions.PBClone(a_params);
        // The start marker is nine characters long, which is where the constant 9 below comes
        // from. The stop marker is searched for only from the start marker's position onward.
        ls_anchorstart = (PBString)"<a name=\"";
        ls_anchorstop = (PBString)"\" />";
        // This sequence is used only in mode F, where ls_data is inserted between its > and <.
        ls_val_v5 = (PBString)"\"><";
        ls_mode = ls_params.s_mode;
        ls_data = ls_params.s_data;
        ls_html = ls_params.s_html;
        if (ls_mode == (PBString)"G")
        {
            l_pos = ls_params.s_position;
            // A null or zero position means searching from the first character, since PowerBuilder
            // string positions begin at 1. The | operator does not short-circuit, so both tests
            // run.
            if (PBSystemFunctions.IsNull((PBAny)l_pos) | l_pos == (PBLong)(PBInt)0)
            {
                l_pos = (PBLong)(PBInt)1;
            }
            l_pos = PBSystemFunctions.Pos(ls_html, ls_anchorstart, l_pos);
            if (l_pos == (PBLong)(PBInt)0)
            {
                ls_params.s_return = (PBString)"END";
            }
            else
            {
                l_pos_v2 = PBSystemFunctions.Pos(ls_html, ls_anchorstop, l_pos);
                if (l_pos_v2 == (PBLong)(PBInt)0)
                {
                    ls_params.s_return = (PBString)"END";
                }
                else
                {
                    // This stores where the anchor starts, not where it ends, so passing the
                    // position back in finds the same anchor again.
                    ls_params.s_position = l_pos;
                    // Example: for the html x<a name="ab" />, the start marker is at 2 and the
                    // stop marker at 13. The length is 13 - 2 - 9 = 2, and Mid from 11 yields ab.
                    l_len = l_pos_v2 - l_pos - (PBLong)(PBInt)9;
                    ls_val = PBSystemFunctions.Mid(ls_html, l_pos + (PBLong)(PBInt)9, l_len);
                    ls_params.s_name = ls_val;
                }
            }
        }
        if (ls_mode == (PBString)"F")
        {
            l_pos = ls_params.s_position;
            if (PBSystemFunctions.IsNull((PBAny)l_pos) | l_pos == (PBLong)(PBInt)0)
            {
                l_pos = (PBLong)(PBInt)1;
            }
            l_pos = PBSystemFunctions.Pos(ls_html, ls_anchorstart, l_pos);
            if (l_pos == (PBLong)(PBInt)0)
            {
                ls_params.s_return = (PBString)"END";
            }
            else
            {
                l_pos_v2 = PBSystemFunctions.Pos(ls_html, ls_anchorstop, l_pos);
                if (l_pos_v2 == (PBLong)(PBInt)0)
                {
                    ls_params.s_return = (PBString)"END";
                }
                else
                {
                    ls_params.s_position = l_pos;
                    // The search starts at the anchor's start rather than at the stop marker, so
                    // the first ">< found after the anchor start is used.
                    l_pos_v3 = PBSystemFunctions.Pos(ls_html, ls_val_v5, l_pos);
                    if (l_pos_v3 == (PBLong)(PBInt)0)
                    {
                        ls_params.s_return = (PBString)"END";
                    }
                    else
                    {
                        // Example: if the sequence begins at 40, the head is characters 1 to 41,
                        // ending with the >. The tail below starts at 42 with the <, so ls_data
                        // lands between them.
                        ls_val_v3 = PBSystemFunctions.Mid(ls_html, (PBLong)(PBInt)1, l_pos_v3 + (PBLong)(PBInt)1);
                        ls_val_v4 = PBSystemFunctions.Mid(ls_html, l_pos_v3 + (PBLong)(PBInt)2);
                        ls_html = ls_val_v3 + ls_data + ls_val_v4;
                        // The spliced HTML is returned in s_name, while s_html in the structure
                        // keeps the original text.
                        ls_params.s_name = ls_html;
                    }
                }
            }
        }
        return ls_params;
    }
    // *** End-of: function definition
    
} // *** End-of: PowerBuilder Group Definition
