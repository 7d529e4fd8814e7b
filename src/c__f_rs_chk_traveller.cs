/*
 * Decides whether one permission switch is on by reading a function code and an operation code
 * from a c__st_rs_set_ret record and testing the one indicator field that this pair maps to. The
 * record is cloned and its fields are copied into locals. A chain of function-code blocks, each
 * holding an else-if chain of operation codes, then picks the field to test. The method returns
 * true only when that field equals "Y"; any unlisted pair, or a listed pair whose field holds
 * anything else, yields false. No state is kept between calls, so callers can invoke it in any
 * order.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class with the PowerBuilder runtime as a global function group and names the
/// library it belongs to.
/// </summary>
[PBGroup(@"f_rs_chk_traveller", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_traveller : PBFunction_Object
{
    /// <summary>
    /// Static entry point; the caller fills the record's function code, operation code and nine
    /// indicator flags before calling. In most function blocks the operations map to the flags in a
    /// fixed order: avail, add, modify, delete, then other1 to other5. So the first operation tests
    /// avail, the fifth tests other1, and so on; ALLOW1 and MAINT5 depart from this order.
    /// </summary>
    [PBFunction(@"f_rs_chk_traveller", 0, PBFunctionType.Other)]
    public static PBBoolean f_rs_chk_traveller(c__st_rs_set_ret a_param)
    {
        // Locals mirror the record fields one for one; each holds the PowerBuilder string default
        // until it is assigned from the clone below.
        PBString ls_sys = PBString.DefaultValue;
        PBString ls_funct = PBString.DefaultValue;
        PBString ls_op = PBString.DefaultValue;
        PBString ls_avail_ind = PBString.DefaultValue;
        PBString ls_add_ind = PBString.DefaultValue;
        PBString ls_modify_ind = PBString.DefaultValue;
        PBString ls_delete_ind = PBString.DefaultValue;
        PBString ls_other1_ind = PBString.DefaultValue;
        PBString ls_other2_ind = PBString.DefaultValue;
        PBString ls_other3_ind = PBString.DefaultValue;
        PBString ls_other4_ind = PBString.DefaultValue;
        PBString ls_other5_ind = PBString.DefaultValue;
        PBBoolean lb_check = PBBoolean.DefaultValue;

        c__st_rs_set_ret lst_ret = (c__st_rs_set_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_set_ret));

        // All later reads use the object returned by PBClone rather than a_param itself, and the
        // method never writes to either.
        lst_ret = PBSystemFunctions.PBClone(a_param);
        // Only an exact match with "Y" grants a switch, so "N" or any other value in these flags
        // means not granted.
        ls_avail_ind = lst_ret.s_avail_ind;
        ls_add_ind = lst_ret.s_add_ind;
        ls_modify_ind = lst_ret.s_modify_ind;
        ls_delete_ind = lst_ret.s_delete_ind;
        ls_other1_ind = lst_ret.s_other1_ind;
        ls_other2_ind = lst_ret.s_other2_ind;
        ls_other3_ind = lst_ret.s_other3_ind;
        ls_other4_ind = lst_ret.s_other4_ind;
        ls_other5_ind = lst_ret.s_other5_ind;
        ls_sys = lst_ret.s_sys;
        // The function code chooses a block and the operation code chooses a flag inside it. The
        // same operation code can appear under several function codes, so an operation is
        // meaningful only together with its function.
        ls_funct = lst_ret.s_funct;
        ls_op = lst_ret.s_op;

        // lb_check is never changed after this point, so it is the result whenever no
        // function/operation pair returns early.
        lb_check = false;

        // The function blocks are separate if statements rather than an else-if chain, but the
        // codes are distinct and every matched operation returns, so at most one block acts.
        // Example: funct "ALLOW" with op "NAME" finds no branch here, skips the other blocks and
        // ends at the final return with false. By contrast, funct "VIEW" with op "NAME" tests the
        // modify flag.
        if(ls_funct == "ALLOW")
        {
            if(ls_op == "ACT")
            {
                // Example: funct "ALLOW", op "ACT" and s_avail_ind "Y" return true. The same call
                // with s_avail_ind "N" returns false without looking at any other flag.
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "REQ")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "SEARCH")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "CPWD")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "SETTINGS")
            {
                if(ls_other1_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        // ALLOW1 does not follow the usual order: its first operation, FIELD, tests the add flag.
        // The avail, other4 and other5 flags are not tested by any ALLOW1 operation.
        if(ls_funct == "ALLOW1")
        {
            if(ls_op == "FIELD")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "RPTLIST")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "DASH")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "VIDEOS")
            {
                if(ls_other1_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "BOOKING")
            {
                if(ls_other2_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "SITESET")
            {
                if(ls_other3_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        // VIEW reuses the ACT and REQ codes from ALLOW with the same flags, so funct VIEW with op
        // ACT gives the same answer as funct ALLOW with op ACT for a given record.
        if(ls_funct == "VIEW")
        {
            if(ls_op == "ACT")
            {
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "REQ")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "NAME")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "ADDR")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "PROP")
            {
                if(ls_other1_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        // MAINT and MAINT4 are the only blocks that reach all nine flags, from avail for the first
        // operation through other5 for the ninth.
        if(ls_funct == "MAINT")
        {
            if(ls_op == "ATT")
            {
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "COMM")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "NREQ")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "NACT")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "CACT")
            {
                if(ls_other1_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "RACT")
            {
                if(ls_other2_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "UDF")
            {
                if(ls_other3_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "PRIORITY")
            {
                if(ls_other4_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "EXCLUDE")
            {
                // Example: funct "MAINT", op "EXCLUDE" and s_other5_ind "Y" return true. EXCLUDE
                // is the ninth MAINT operation, and other5 is the ninth flag.
                if(ls_other5_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        // MAINT2 and MAINT3 each map eight operations, so their other5 flag is never tested.
        if(ls_funct == "MAINT2")
        {
            if(ls_op == "DESC")
            {
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "RECAT")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "REQOPEN")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "REQDEL")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "ACTOPEN")
            {
                if(ls_other1_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "ACTDEL")
            {
                if(ls_other2_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "NMATCH")
            {
                if(ls_other3_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "REQACT")
            {
                if(ls_other4_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        if(ls_funct == "MAINT3")
        {
            if(ls_op == "AUDIT")
            {
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "MCOMM")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "MATT")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "DCOMM")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "DATT")
            {
                if(ls_other1_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "MUDF")
            {
                if(ls_other2_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "EXCLUDEPR")
            {
                if(ls_other3_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "REFNO")
            {
                if(ls_other4_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        if(ls_funct == "MAINT4")
        {
            if(ls_op == "NOTIFICATION")
            {
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "DOCUMENTS")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "CUSTDETS")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "PREFCENTRE")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "PREFHOW")
            {
                if(ls_other1_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "PREFAVAIL")
            {
                if(ls_other2_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "SHOWCOUNT")
            {
                if(ls_other3_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "SHOWREQTYPE")
            {
                if(ls_other4_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "VIEWOFFDETS")
            {
                if(ls_other5_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        // MAINT5 breaks the order at its last operation: ACTSUSPEND tests the delete flag, the
        // same flag as MODNAME. One value therefore decides both operations, and other1 to other5
        // are not consulted in this block.
        if(ls_funct == "MAINT5")
        {
            if(ls_op == "ADDATTACH")
            {
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "ADDCOMMENT")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "ADDNOTIFY")
            {
                if(ls_modify_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "MODNAME")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "ACTSUSPEND")
            {
                if(ls_delete_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        // MAINT6 maps only two operations, to avail and add; every other flag is ignored for this
        // function.
        if(ls_funct == "MAINT6")
        {
            if(ls_op == "SBUSINESS")
            {
                if(ls_avail_ind == "Y")
                    return true;
                else
                    return false;
            }
            else if(ls_op == "ALLFILTERLIST")
            {
                if(ls_add_ind == "Y")
                    return true;
                else
                    return false;
            }
        }

        // Reached when the function code is not one of the nine handled here, or when its
        // operation code is not listed in that block. The result is then always false.
        return lb_check;
    }

    /// <summary>
    /// The check itself needs no instance, since f_rs_chk_traveller is static and reads no fields.
    /// </summary>
    public c__f_rs_chk_traveller()
        : base()
    {
    }
}
