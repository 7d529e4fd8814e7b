/*
 * Provides three public functions of the partial class, each working on the application's shared
 * transaction object sqlca and on instance fields. wf_write_req_fac links a facility to a request.
 * It may first look up the facility's address id, and it makes sure a FACILITY code row exists
 * before it writes the request address row and then the request facility row. of_set_adhoc_officer
 * returns an officer from the held officer detail array. of_chk_mandatory_on_input works out which
 * address kinds are required and checks them against the held arrays. Each write turns AutoCommit
 * off, inserts, commits or rolls back depending on SQLCode, and then turns AutoCommit back on.
 */
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__oblelix : PBNonVisualObject
{
    /// <summary>
    /// Shorthands used in the function attributes and in the result-type arrays passed to
    /// PBSQL.Select.
    /// </summary>
    private const PBFunctionType UserFunctionType = PBFunctionType.Function;
    private const PBDataType LongDataType = PBDataType.Long;
    private const PBDataType StringDataType = PBDataType.String;

    /// <summary>
    /// Writes up to two rows for request a_req_id and facility a_fac_id. The first goes to
    /// sr_req_addrs, and only when an address id is known. The second always goes to
    /// sr_req_facilities, numbered with the next free rel_no. Only a failed address insert clears
    /// ib_db_save; a failed facility insert is rolled back without touching that flag.
    /// </summary>
    [PBFunction("wf_write_req_fac", PBModifier.Public, UserFunctionType)]
    public virtual void wf_write_req_fac(PBLong a_req_id, PBLong a_fac_id, PBLong a_addr_id)
    {
        PBLong ll_req_id = PBLong.DefaultValue;
        PBLong ll_addr_id = PBLong.DefaultValue;
        PBLong ll_fid = PBLong.DefaultValue;
        PBLong ll_rel_no = PBLong.DefaultValue;
        PBLong ll_max_rel_no = PBLong.DefaultValue;
        PBLong ll_find = PBLong.DefaultValue;
        PBString ls_address_type = PBString.DefaultValue;
        PBString ls_addr_class = PBString.DefaultValue;
        PBString ls_addr_desc = PBString.DefaultValue;
        PBString ls_code_type = PBString.DefaultValue;
        PBString ls_code_desc = PBString.DefaultValue;
        PBString ls_found_desc = PBString.DefaultValue;
        IPBValue[] lv_out;
        ll_req_id = a_req_id;
        ll_fid = a_fac_id;
        ll_addr_id = a_addr_id;
        // An address id of zero means the caller did not supply one, so it is read from
        // sr_new_facility for this facility id.
        if ((bool)(ll_addr_id == (PBLong)new PBInt(0)))
        {
            // The output array is seeded with the current value, and the selected address_id is
            // copied back from slot 0 after the call.
            lv_out = new IPBValue[] { ll_addr_id };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select address_id     from sr_new_facility    where facility_id = ", " " }, new IPBValue[] { ll_fid }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { ll_fid },
                lv_out,
                new PBDataType[] { LongDataType },
                c__traveller.GetCurrentApplication().sqlca);
            ll_addr_id = (PBLong)lv_out[0];
            ll_find = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        }
        // Holds both for a caller-supplied id and for a non-zero id found by the lookup. When the
        // id is still zero, no address row is written and the facility row below carries the zero
        // id.
        if ((bool)(ll_addr_id != (PBLong)new PBInt(0)))
        {
            ls_addr_class = new PBString("F");
            ls_addr_desc = new PBString("");
            ls_address_type = new PBString("FACILITY");
            ls_code_type = new PBString("36");
            // Looks up the description for code FACILITY of code type 36, only to find out whether
            // that code row exists.
            lv_out = new IPBValue[] { ls_found_desc };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select code_desc     from sr_common_codes    where code_code = ", "    and code_type = ", " " }, new IPBValue[] { ls_address_type, ls_code_type }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { ls_address_type, ls_code_type },
                lv_out,
                new PBDataType[] { StringDataType },
                c__traveller.GetCurrentApplication().sqlca);
            ls_found_desc = (PBString)lv_out[0];
            ll_find = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Any non-zero SQLCode, whether no row or an error, leads to inserting the code row
            // with the description Facility.
            if ((bool)(ll_find != (PBLong)new PBInt(0)))
            {
                ls_code_desc = new PBString("Facility");
                // The code row is inserted with AutoCommit off, and no commit or rollback of its
                // own follows before AutoCommit is set back on.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                PBSQL.Insert(PBSession.CurrentSession.rtthis,
                    new DBStatement(new string[] { "insert INTO sr_common_codes    (code_code,   code_type,   code_desc)   VALUES (", ",   ", ",   ", ")" }, new IPBValue[] { ls_address_type, ls_code_type, ls_code_desc }),
                    new IPBValue[] { ls_address_type, ls_code_type, ls_code_desc },
                    c__traveller.GetCurrentApplication().sqlca);
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
            }
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // The address row uses class F, type FACILITY and an empty description.
            PBSQL.Insert(PBSession.CurrentSession.rtthis,
                new DBStatement(new string[] { "insert INTO sr_req_addrs    (request_id,   address_id,   address_type,   address_class,   addr_description)   VALUES (", ",   ", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { ll_req_id, ll_addr_id, ls_address_type, ls_addr_class, ls_addr_desc }),
                new IPBValue[] { ll_req_id, ll_addr_id, ls_address_type, ls_addr_class, ls_addr_desc },
                c__traveller.GetCurrentApplication().sqlca);
            // On success the address row is committed. On failure it is rolled back and ib_db_save
            // is set false so that later code can see the save failed.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                ib_db_save = new PBBoolean(false);
            }
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        // Seeded to zero before the lookup of the highest rel_no already used for this request and
        // facility pair.
        ll_max_rel_no = (PBLong)new PBInt(0);
        lv_out = new IPBValue[] { ll_max_rel_no };
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(
                new DBStatement(new string[] { "select Max (rel_no)    from sr_req_facilities    where request_id = ", "    and facility_id = ", " " }, new IPBValue[] { ll_req_id, ll_fid }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { ll_req_id, ll_fid },
            lv_out,
            new PBDataType[] { LongDataType },
            c__traveller.GetCurrentApplication().sqlca);
        ll_max_rel_no = (PBLong)lv_out[0];
        // Max returns null when no rows exist, so both null and zero start numbering at 1.
        // Otherwise the next number is used: with rows numbered 1, 2 and 3, the max is 3 and the
        // new row gets 4.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ll_max_rel_no) | ll_max_rel_no == (PBLong)new PBInt(0)))
        {
            ll_rel_no = (PBLong)new PBInt(1);
        }
        else
        {
            ll_rel_no = ll_max_rel_no + (PBLong)new PBInt(1);
        }
        // This insert commits or rolls back on its own SQLCode, separately from the address insert
        // above.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        PBSQL.Insert(PBSession.CurrentSession.rtthis,
            new DBStatement(new string[] { "insert INTO sr_req_facilities    (request_id,   facility_id,   rel_no,   address_id)   VALUES (", ",   ", ",   ", ",   ", ")" }, new IPBValue[] { ll_req_id, ll_fid, ll_rel_no, ll_addr_id }),
            new IPBValue[] { ll_req_id, ll_fid, ll_rel_no, ll_addr_id },
            c__traveller.GetCurrentApplication().sqlca);
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
        {
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        else
        {
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
    }

    /// <summary>
    /// Scans ist_officer_det from index 1 to its upper bound and returns the officer of the first
    /// entry whose position_no equals position. It returns an empty string when nothing matches or
    /// the array is empty.
    /// </summary>
    [PBFunction("of_set_adhoc_officer", PBModifier.Public, UserFunctionType)]
    public virtual PBString of_set_adhoc_officer(PBLong position)
    {
        PBInt cnt = PBInt.DefaultValue;
        PBString as_officer = PBString.DefaultValue;
        as_officer = new PBString("");
        for (cnt = new PBInt(1); (bool)(cnt <= (PBInt)PBSystemFunctions.UpperBound((PBAny)ist_officer_det)); cnt += (PBInt)(short)1)
        {
            if ((bool)(((c__adhoc_officer_det)(object)((PBArray)ist_officer_det)[(PBLong)cnt]).position_no == position))
            {
                as_officer = ((c__adhoc_officer_det)(object)((PBArray)ist_officer_det)[(PBLong)cnt]).officer;
                break;
            }
        }
        return as_officer;
    }

    /// <summary>
    /// Returns 0 when every required address kind is present. Otherwise it returns -1, -2 or -3 for
    /// the first unmet check, tested in that order. The requirement level need_provider is read
    /// either from the function-specific row or from the request-type row.
    /// </summary>
    [PBFunction("of_chk_mandatory_on_input", PBModifier.Public, UserFunctionType)]
    public virtual PBInt of_chk_mandatory_on_input()
    {
        PBInt li_rval = PBInt.DefaultValue;
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong ll_fid = PBLong.DefaultValue;
        PBString ls_oride_ind = PBString.DefaultValue;
        PBString ls_use_fnct = PBString.DefaultValue;
        PBString ls_need_laddr = PBString.DefaultValue;
        PBString ls_need_aaddr = PBString.DefaultValue;
        PBString ls_need_faddr = PBString.DefaultValue;
        PBString ls_need_prov = PBString.DefaultValue;
        PBString ls_def_atype = PBString.DefaultValue;
        PBBoolean lb_aaddr_met = PBBoolean.DefaultValue;
        PBBoolean lb_laddr_met = PBBoolean.DefaultValue;
        PBBoolean lb_faddr_met = PBBoolean.DefaultValue;
        IPBValue[] lv_out;
        // With no function code, whether null, empty or a single space, the request-type setting
        // is used.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)istr_function) | istr_function == new PBString("") | istr_function == new PBString(" ")))
        {
            ls_oride_ind = new PBString("N");
            ls_use_fnct = new PBString("N");
        }
        else
        {
            // Defaults to N, so a failed or empty lookup falls back to the request-type row. It
            // becomes Y only when the function row is found and its oride_ind is Y.
            ls_use_fnct = new PBString("N");
            lv_out = new IPBValue[] { ls_need_prov, ls_oride_ind };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select need_provider,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { istr_service, istr_request, istr_function }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { istr_service, istr_request, istr_function },
                lv_out,
                new PBDataType[] { StringDataType, StringDataType },
                c__traveller.GetCurrentApplication().sqlca);
            ls_need_prov = (PBString)lv_out[0];
            ls_oride_ind = (PBString)lv_out[1];
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
            {
                // A null or empty override flag is treated as N.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_oride_ind) | ls_oride_ind == new PBString("")))
                {
                    ls_oride_ind = new PBString("N");
                }
                if ((bool)(ls_oride_ind == new PBString("Y")))
                {
                    ls_use_fnct = new PBString("Y");
                }
                else
                {
                    ls_use_fnct = new PBString("N");
                }
            }
        }
        // In this path need_provider from sr_request_types replaces any value already read from
        // sr_request_fncts.
        if ((bool)(ls_use_fnct == new PBString("N")))
        {
            lv_out = new IPBValue[] { ls_need_prov };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] { "select need_provider     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[] { istr_service, istr_request }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                new IPBValue[] { istr_service, istr_request },
                lv_out,
                new PBDataType[] { StringDataType },
                c__traveller.GetCurrentApplication().sqlca);
            ls_need_prov = (PBString)lv_out[0];
        }
        // Maps need_provider to the three required flags: D needs all three, Y only the first, C
        // only the second, E only the facility, and B the first two. For any other value none of
        // the three flags is set to Y here.
        if ((bool)(ls_need_prov == new PBString("D")))
        {
            ls_need_aaddr = new PBString("Y");
            ls_need_laddr = new PBString("Y");
            ls_need_faddr = new PBString("Y");
        }
        else
        {
            if ((bool)(ls_need_prov == new PBString("Y")))
            {
                ls_need_aaddr = new PBString("Y");
                ls_need_laddr = new PBString("N");
                ls_need_faddr = new PBString("N");
            }
            else
            {
                if ((bool)(ls_need_prov == new PBString("C")))
                {
                    ls_need_aaddr = new PBString("N");
                    ls_need_laddr = new PBString("Y");
                    ls_need_faddr = new PBString("N");
                }
                else
                {
                    if ((bool)(ls_need_prov == new PBString("E")))
                    {
                        ls_need_aaddr = new PBString("N");
                        ls_need_laddr = new PBString("N");
                        ls_need_faddr = new PBString("Y");
                    }
                    else
                    {
                        if ((bool)(ls_need_prov == new PBString("B")))
                        {
                            ls_need_aaddr = new PBString("Y");
                            ls_need_laddr = new PBString("Y");
                            ls_need_faddr = new PBString("N");
                        }
                    }
                }
            }
        }
        // This first check is met when istr_def_ltype appears anywhere in istr_addr_type.
        if ((bool)(ls_need_aaddr == new PBString("Y")))
        {
            lb_aaddr_met = new PBBoolean(false);
            // With an empty istr_addr_type the loop is skipped and the check stays unmet.
            if ((bool)(PBSystemFunctions.UpperBound((PBAny)istr_addr_type) > (PBLong)new PBInt(0)))
            {
                for (ll_cnt = (PBLong)new PBInt(1); (bool)(ll_cnt <= PBSystemFunctions.UpperBound((PBAny)istr_addr_type)); ll_cnt += (PBLong)1)
                {
                    ls_def_atype = (PBString)(object)((PBArray)istr_addr_type)[ll_cnt];
                    if ((bool)(ls_def_atype == istr_def_ltype))
                    {
                        lb_aaddr_met = new PBBoolean(true);
                        break;
                    }
                }
            }
        }
        else
        {
            lb_aaddr_met = new PBBoolean(true);
        }
        // This second check is met when istr_def_atype appears in istr_addr_type.
        if ((bool)(ls_need_laddr == new PBString("Y")))
        {
            lb_laddr_met = new PBBoolean(false);
            if ((bool)(PBSystemFunctions.UpperBound((PBAny)istr_addr_type) > (PBLong)new PBInt(0)))
            {
                for (ll_cnt = (PBLong)new PBInt(1); (bool)(ll_cnt <= PBSystemFunctions.UpperBound((PBAny)istr_addr_type)); ll_cnt += (PBLong)1)
                {
                    ls_def_atype = (PBString)(object)((PBArray)istr_addr_type)[ll_cnt];
                    if ((bool)(ls_def_atype == istr_def_atype))
                    {
                        lb_laddr_met = new PBBoolean(true);
                        break;
                    }
                }
            }
        }
        else
        {
            lb_laddr_met = new PBBoolean(true);
        }
        // The facility check is met by any positive id in il_facility_id, so an array holding only
        // zeros fails it.
        if ((bool)(ls_need_faddr == new PBString("Y")))
        {
            lb_faddr_met = new PBBoolean(false);
            if ((bool)(PBSystemFunctions.UpperBound((PBAny)il_facility_id) > (PBLong)new PBInt(0)))
            {
                for (ll_cnt = (PBLong)new PBInt(1); (bool)(ll_cnt <= PBSystemFunctions.UpperBound((PBAny)il_facility_id)); ll_cnt += (PBLong)1)
                {
                    ll_fid = (PBLong)(object)((PBArray)il_facility_id)[ll_cnt];
                    if ((bool)(ll_fid > (PBLong)new PBInt(0)))
                    {
                        lb_faddr_met = new PBBoolean(true);
                        break;
                    }
                }
            }
        }
        else
        {
            lb_faddr_met = new PBBoolean(true);
        }
        // Only one error code is returned, chosen by precedence. For example, when the first check
        // passes and the other two fail, the result is -2 rather than -3.
        if ((bool)(lb_aaddr_met == new PBBoolean(true) & lb_laddr_met == new PBBoolean(true) & lb_faddr_met == new PBBoolean(true)))
        {
            li_rval = new PBInt(0);
        }
        else
        {
            if ((bool)(lb_aaddr_met == new PBBoolean(false)))
            {
                li_rval = new PBInt(-1);
            }
            else
            {
                if ((bool)(lb_laddr_met == new PBBoolean(false)))
                {
                    li_rval = new PBInt(-2);
                }
                else
                {
                    li_rval = new PBInt(-3);
                }
            }
        }
        return li_rval;
    }
}
