/*
 * Two PowerBuilder global functions. The first reads a cloud-enabled flag and an address from a
 * fixed INI file and returns them in a new settings object. The second has two overloads that run
 * the same three queries on the current application's sqlca transaction. Each query finds the
 * highest position number below 900: for the request's assignments, for the request's manual
 * actions, and for profile rows matching the service and request codes. The overloads take the
 * largest of the three and add 10 to give the next position number. Each call rereads its sources,
 * and no state is kept between calls.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System.Web;
using Sybase.PowerBuilder.DB;
[PBGroupAttribute("f_get_zenlebex_settings", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_zenlebex_settings : PBFunction_Object {
    /// <summary>
    /// Builds a fresh settings object on every call, so each caller gets its own copy of the values
    /// as they stand in the INI file at that moment.
    /// </summary>
    [PBFunctionAttribute("f_get_zenlebex_settings", PBModifier.None, PBFunctionType.Function)]
    public static c__zenlebex_settings f_get_zenlebex_settings() {
        PBString l_cloud_enabled = PBString.DefaultValue;
        PBString l_cloud_url = PBString.DefaultValue;
        PBString l_inipath = PBString.DefaultValue;
        c__zenlebex_settings l_settings;
        // The object comes from the current session's CreateInstance rather than a constructor, so
        // a PowerBuilder session must be current when this runs.
        l_settings = (c__zenlebex_settings)(((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance((typeof( c__zenlebex_settings))));
        // Every call reads this one fixed path, so all callers share the same file.
        l_inipath = new PBString("c:\\visiondb.ini");
        // If the section or key is missing, the flag becomes "N". Whatever string is present is
        // stored unchanged, with no case folding or validation here.
        l_cloud_enabled = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_inipath, new PBString("ZenleBexSettings"), new PBString("zenlebex"), new PBString("N"));
        // With no ZenleBexURL entry, the address is an empty string. Callers should not assume a
        // usable URL even when the flag is on.
        l_cloud_url = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_inipath, new PBString("ZenleBexSettings"), new PBString("ZenleBexURL"), new PBString(""));
        // Both values are copied into the object only after both reads, so the returned object
        // always holds a flag and an address from the same call.
        l_settings.cloud_enabled = l_cloud_enabled;
        l_settings.cloud_url = l_cloud_url;
        return l_settings;
    }
    public c__f_get_zenlebex_settings() {
    }
}
[PBGroupAttribute("f_get_next_act_position_no", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_next_act_position_no : PBFunction_Object {
    /// <summary>
    /// Returns the next free position number for a new action on a request. Position numbers of 900
    /// and above in all three tables are ignored. The gap between returned numbers is always 10.
    /// </summary>
    [PBFunctionAttribute("f_get_next_act_position_no", PBModifier.None, PBFunctionType.Function)]
    public static PBLong f_get_next_act_position_no(PBLong request_id, PBLong action_id, PBString oride_ind, PBString service_code, PBString request_code, PBString function_code) {
        PBLong l_rcode = PBLong.DefaultValue;
        PBLong l_m_max = PBLong.DefaultValue;
        PBLong l_p_max = PBLong.DefaultValue;
        PBLong l_prof_max = PBLong.DefaultValue;
        PBLong l_new_max = PBLong.DefaultValue;
        PBLong l_highest_avail = PBLong.DefaultValue;
        PBString l_current_sta = PBString.DefaultValue;
        // Starts at 0. The comparison chain below covers every ordering of the three maxima, so
        // this value is always replaced by one of them.
        l_highest_avail = (PBLong)(new PBInt(0));
        l_m_max = (PBLong)(new PBInt(0));
        {
            IPBValue[] temp0 = new IPBValue[1] { l_m_max };
            nint temp1 = PBSession.CurrentSession.rtthis;
            // MAX over no rows yields NULL rather than an error. A request with no assignments
            // therefore reaches the null check below instead of failing.
            DBStatement temp5 = new DBStatement(new string[] { "select Max (position_no)    from sr_assigned_to    where request_id = ", "    and position_no < 900 " }, new IPBValue[] { request_id });
            DBOutputVarInfo[] temp6 = new DBOutputVarInfo[1];
            temp6[0] = new DBOutputVarInfo(false);
            DBStatement temp7 = new DBStatement(temp5, temp6);
            IPBValue[] temp8 = new IPBValue[1] { request_id };
            PBDataType[] temp10 = new PBDataType[1] { PBDataType.Long };
            // The fetched value is written into the temp0 array slot, not into l_m_max directly,
            // which is why it is copied back on the next line.
            PBSQL.Select(temp1, temp7, temp8, temp0, temp10, c__traveller.GetCurrentApplication().sqlca);
            l_m_max = (PBLong)(temp0[0]);
        }
        l_rcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A NULL maximum is treated as 0. With no rows anywhere, the result is 0 + 10 = 10.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_m_max))) {
            l_m_max = (PBLong)(new PBInt(0));
        }
        l_p_max = (PBLong)(new PBInt(0));
        {
            IPBValue[] temp11 = new IPBValue[1] { l_p_max };
            nint temp12 = PBSession.CurrentSession.rtthis;
            // Same query shape as the assignment query, but against the request's manual actions.
            // It is also limited to positions below 900 and keyed only by request_id.
            DBStatement temp16 = new DBStatement(new string[] { "select Max (position_no)    from sr_req_manual_act    where request_id = ", "    and position_no < 900 " }, new IPBValue[] { request_id });
            DBOutputVarInfo[] temp17 = new DBOutputVarInfo[1];
            temp17[0] = new DBOutputVarInfo(false);
            DBStatement temp18 = new DBStatement(temp16, temp17);
            IPBValue[] temp19 = new IPBValue[1] { request_id };
            PBDataType[] temp21 = new PBDataType[1] { PBDataType.Long };
            PBSQL.Select(temp12, temp18, temp19, temp11, temp21, c__traveller.GetCurrentApplication().sqlca);
            l_p_max = (PBLong)(temp11[0]);
        }
        l_rcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_p_max))) {
            l_p_max = (PBLong)(new PBInt(0));
        }
        // Reset before the profile query, so a NULL or missing result still leaves a defined
        // number for the comparisons.
        l_prof_max = (PBLong)(new PBInt(0));
        l_current_sta = new PBString("");
        // With oride_ind "N", profile rows count only when their function_code is null, empty or a
        // single space. Any other indicator value narrows the search to rows whose function_code
        // equals the passed value.
        if ((bool)(oride_ind == new PBString("N"))) {
            {
                IPBValue[] temp22 = new IPBValue[1] { l_prof_max };
                nint temp23 = PBSession.CurrentSession.rtthis;
                // Profile rows are keyed by service and request code, not by request_id. This
                // maximum reflects the request type's template positions rather than this
                // request's own rows.
                string[] temp24 = new string[3] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code is null or function_code = '' or function_code = ' ')   and position_no < 900 " };
                DBStatement temp27 = new DBStatement(temp24, new IPBValue[2] { service_code, request_code });
                DBOutputVarInfo[] temp28 = new DBOutputVarInfo[1];
                temp28[0] = new DBOutputVarInfo(false);
                DBStatement temp29 = new DBStatement(temp27, temp28);
                IPBValue[] temp32 = new IPBValue[2] { service_code, request_code };
                PBDataType[] temp34 = new PBDataType[1] { PBDataType.Long };
                PBSQL.Select(temp23, temp29, temp32, temp22, temp34, c__traveller.GetCurrentApplication().sqlca);
                l_prof_max = (PBLong)(temp22[0]);
            }
        } else {
            {
                IPBValue[] temp35 = new IPBValue[1] { l_prof_max };
                nint temp36 = PBSession.CurrentSession.rtthis;
                // The function_code parameter is bound here. A null function_code would match no
                // rows under SQL equality, leaving the maximum NULL and so 0.
                string[] temp37 = new string[4] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no < 900 " };
                DBStatement temp41 = new DBStatement(temp37, new IPBValue[3] { service_code, request_code, function_code });
                DBOutputVarInfo[] temp42 = new DBOutputVarInfo[1];
                temp42[0] = new DBOutputVarInfo(false);
                DBStatement temp43 = new DBStatement(temp41, temp42);
                IPBValue[] temp47 = new IPBValue[3] { service_code, request_code, function_code };
                PBDataType[] temp49 = new PBDataType[1] { PBDataType.Long };
                PBSQL.Select(temp36, temp43, temp47, temp35, temp49, c__traveller.GetCurrentApplication().sqlca);
                l_prof_max = (PBLong)(temp35[0]);
            }
        }
        // Only the profile query's status is kept here, as it replaces the codes stored after the
        // earlier queries.
        l_rcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_prof_max))) {
            l_prof_max = (PBLong)(new PBInt(0));
        }
        // The six checks together select the largest of the three maxima. On ties, a later check
        // may overwrite an earlier one, but with the same value. For example, m=20, p=40, prof=30
        // satisfies only the second check and gives 40. With m=p=prof=0, all six checks fire and
        // the result is 0.
        if ((bool)(l_m_max <= l_p_max & l_p_max <= l_prof_max & l_m_max <= l_prof_max)) {
            l_highest_avail = l_prof_max;
        }
        if ((bool)(l_m_max <= l_p_max & l_p_max >= l_prof_max & l_m_max <= l_prof_max)) {
            l_highest_avail = l_p_max;
        }
        if ((bool)(l_m_max >= l_p_max & l_p_max <= l_prof_max & l_m_max <= l_prof_max)) {
            l_highest_avail = l_prof_max;
        }
        if ((bool)(l_m_max <= l_p_max & l_p_max >= l_prof_max & l_m_max >= l_prof_max)) {
            l_highest_avail = l_p_max;
        }
        if ((bool)(l_m_max >= l_p_max & l_p_max <= l_prof_max & l_m_max >= l_prof_max)) {
            l_highest_avail = l_m_max;
        }
        if ((bool)(l_m_max >= l_p_max & l_p_max >= l_prof_max & l_m_max >= l_prof_max)) {
            l_highest_avail = l_m_max;
        }
        // Steps ten past the highest used position, leaving room to insert between existing
        // numbers. A highest value of 40 gives 50.
        l_new_max = l_highest_avail + (PBLong)(new PBInt(10));
        return l_new_max;
    }
    [PBFunctionAttribute("f_get_next_act_position_no", PBModifier.None, PBFunctionType.Function)]
    public static PBLong f_get_next_act_position_no(PBLong request_id, PBString oride_ind, PBString service_code, PBString request_code, PBString function_code) {
        PBLong l_rcode = PBLong.DefaultValue;
        PBLong l_m_max = PBLong.DefaultValue;
        PBLong l_p_max = PBLong.DefaultValue;
        PBLong l_prof_max = PBLong.DefaultValue;
        PBLong l_new_max = PBLong.DefaultValue;
        PBLong l_highest_avail = PBLong.DefaultValue;
        PBString l_current_sta = PBString.DefaultValue;
        l_highest_avail = (PBLong)(new PBInt(0));
        l_m_max = (PBLong)(new PBInt(0));
        {
            IPBValue[] temp50 = new IPBValue[1] { l_m_max };
            nint temp51 = PBSession.CurrentSession.rtthis;
            DBStatement temp55 = new DBStatement(new string[] { "select Max (position_no)    from sr_assigned_to    where request_id = ", "    and position_no < 900 " }, new IPBValue[] { request_id });
            DBOutputVarInfo[] temp56 = new DBOutputVarInfo[1];
            temp56[0] = new DBOutputVarInfo(false);
            DBStatement temp57 = new DBStatement(temp55, temp56);
            IPBValue[] temp58 = new IPBValue[1] { request_id };
            PBDataType[] temp60 = new PBDataType[1] { PBDataType.Long };
            // As in the other overload, Select fills temp50, and the value is read back from that
            // slot.
            PBSQL.Select(temp51, temp57, temp58, temp50, temp60, c__traveller.GetCurrentApplication().sqlca);
            l_m_max = (PBLong)(temp50[0]);
        }
        l_rcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_m_max))) {
            l_m_max = (PBLong)(new PBInt(0));
        }
        l_p_max = (PBLong)(new PBInt(0));
        {
            IPBValue[] temp61 = new IPBValue[1] { l_p_max };
            nint temp62 = PBSession.CurrentSession.rtthis;
            DBStatement temp66 = new DBStatement(new string[] { "select Max (position_no)    from sr_req_manual_act    where request_id = ", "    and position_no < 900 " }, new IPBValue[] { request_id });
            DBOutputVarInfo[] temp67 = new DBOutputVarInfo[1];
            temp67[0] = new DBOutputVarInfo(false);
            DBStatement temp68 = new DBStatement(temp66, temp67);
            IPBValue[] temp69 = new IPBValue[1] { request_id };
            PBDataType[] temp71 = new PBDataType[1] { PBDataType.Long };
            PBSQL.Select(temp62, temp68, temp69, temp61, temp71, c__traveller.GetCurrentApplication().sqlca);
            l_p_max = (PBLong)(temp61[0]);
        }
        l_rcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_p_max))) {
            l_p_max = (PBLong)(new PBInt(0));
        }
        l_prof_max = (PBLong)(new PBInt(0));
        l_current_sta = new PBString("");
        // "N" selects the blank-function-code profile rows. Anything else matches on the exact
        // function_code.
        if ((bool)(oride_ind == new PBString("N"))) {
            {
                IPBValue[] temp72 = new IPBValue[1] { l_prof_max };
                nint temp73 = PBSession.CurrentSession.rtthis;
                string[] temp74 = new string[3] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code is null or function_code = '' or function_code = ' ')   and position_no < 900 " };
                DBStatement temp77 = new DBStatement(temp74, new IPBValue[2] { service_code, request_code });
                DBOutputVarInfo[] temp78 = new DBOutputVarInfo[1];
                temp78[0] = new DBOutputVarInfo(false);
                DBStatement temp79 = new DBStatement(temp77, temp78);
                IPBValue[] temp82 = new IPBValue[2] { service_code, request_code };
                PBDataType[] temp84 = new PBDataType[1] { PBDataType.Long };
                PBSQL.Select(temp73, temp79, temp82, temp72, temp84, c__traveller.GetCurrentApplication().sqlca);
                l_prof_max = (PBLong)(temp72[0]);
            }
        } else {
            {
                IPBValue[] temp85 = new IPBValue[1] { l_prof_max };
                nint temp86 = PBSession.CurrentSession.rtthis;
                string[] temp87 = new string[4] { "select Max (position_no)    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no < 900 " };
                DBStatement temp91 = new DBStatement(temp87, new IPBValue[3] { service_code, request_code, function_code });
                DBOutputVarInfo[] temp92 = new DBOutputVarInfo[1];
                temp92[0] = new DBOutputVarInfo(false);
                DBStatement temp93 = new DBStatement(temp91, temp92);
                IPBValue[] temp97 = new IPBValue[3] { service_code, request_code, function_code };
                PBDataType[] temp99 = new PBDataType[1] { PBDataType.Long };
                PBSQL.Select(temp86, temp93, temp97, temp85, temp99, c__traveller.GetCurrentApplication().sqlca);
                l_prof_max = (PBLong)(temp85[0]);
            }
        }
        l_rcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)l_prof_max))) {
            l_prof_max = (PBLong)(new PBInt(0));
        }
        // The same max-of-three chain. For example, m=70, p=10, prof=30 satisfies only the fifth
        // check and yields 70, so the result is 80.
        if ((bool)(l_m_max <= l_p_max & l_p_max <= l_prof_max & l_m_max <= l_prof_max)) {
            l_highest_avail = l_prof_max;
        }
        if ((bool)(l_m_max <= l_p_max & l_p_max >= l_prof_max & l_m_max <= l_prof_max)) {
            l_highest_avail = l_p_max;
        }
        if ((bool)(l_m_max >= l_p_max & l_p_max <= l_prof_max & l_m_max <= l_prof_max)) {
            l_highest_avail = l_prof_max;
        }
        if ((bool)(l_m_max <= l_p_max & l_p_max >= l_prof_max & l_m_max >= l_prof_max)) {
            l_highest_avail = l_p_max;
        }
        if ((bool)(l_m_max >= l_p_max & l_p_max <= l_prof_max & l_m_max >= l_prof_max)) {
            l_highest_avail = l_m_max;
        }
        if ((bool)(l_m_max >= l_p_max & l_p_max >= l_prof_max & l_m_max >= l_prof_max)) {
            l_highest_avail = l_m_max;
        }
        // Adds the fixed step of 10. With no rows in any of the three tables, the returned value
        // is 10.
        l_new_max = l_highest_avail + (PBLong)(new PBInt(10));
        return l_new_max;
    }
    public c__f_get_next_act_position_no() {
    }
}
