/*
 * Answers a yes/no permission question for one workbench action, using a set of indicator flags
 * passed in as a `c__st_rs_set_ret` structure. The structure's fields are read into locals. A long
 * if/else-if chain then matches the function code (`WORK1` to `WORK7`) together with the operation
 * code, and each matched pair reads exactly one of nine indicator fields. The result is true only
 * when that field equals "Y". When no pair matches, the method falls through and returns false.
 */
using Sybase.PowerBuilder;
using System.ComponentModel;

/// <summary>
/// Registers the class with the PowerBuilder runtime as a global function named
/// `f_rs_chk_workbench` in the given library group, which is how callers locate it by name rather
/// than by the C# class.
/// </summary>
[PBGroupAttribute("f_rs_chk_workbench",PBGroupType.Function,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public class c__f_rs_chk_workbench : PBFunction_Object
{
    /// <summary>
    /// `a_param` carries the function code, the operation code and the nine indicators, and the
    /// method reads no other state. A caller must fill `s_funct` and `s_op` with one of the exact
    /// code pairs tested below, or the answer is false regardless of the indicators.
    /// </summary>
    [PBFunctionAttribute("f_rs_chk_workbench",PBModifier.Public,PBFunctionType.Other)]
    public static PBBoolean f_rs_chk_workbench(c__st_rs_set_ret a_param)
    {
        // Every local starts at the PowerBuilder default for its type and is overwritten from the
        // structure before any test, so these defaults are never what the chain compares.
        PBString s_sys = PBString.DefaultValue;
        PBString s_funct = PBString.DefaultValue;
        PBString s_op = PBString.DefaultValue;
        PBString s_avail_ind = PBString.DefaultValue;
        PBString s_add_ind = PBString.DefaultValue;
        PBString s_modify_ind = PBString.DefaultValue;
        PBString s_delete_ind = PBString.DefaultValue;
        PBString s_other1_ind = PBString.DefaultValue;
        PBString s_other2_ind = PBString.DefaultValue;
        PBString s_other3_ind = PBString.DefaultValue;
        PBString s_other4_ind = PBString.DefaultValue;
        PBString s_other5_ind = PBString.DefaultValue;
        // `b_ret` is the fall-through answer: it is set to false below and never changed, so it is
        // returned only when no function/operation pair matches.
        PBBoolean b_ret = PBBoolean.DefaultValue;

        // `ws_set_ret` is reassigned on the next line to the result of `PBClone` on `a_param`, so
        // every field read below comes from that result rather than from this freshly created
        // instance.
        c__st_rs_set_ret ws_set_ret = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
        // Reading through `ws_set_ret` instead of `a_param` keeps the argument itself out of the
        // rest of the method, since nothing below writes to either.
        ws_set_ret = PBSystemFunctions.PBClone(a_param);

        // The nine indicators are generic slots whose meaning depends on the function code: the
        // same `s_avail_ind` answers ICON under WORK1, BROAD under WORK2 and SHOW under WORK3.
        s_avail_ind = ws_set_ret.s_avail_ind;
        s_add_ind = ws_set_ret.s_add_ind;
        s_modify_ind = ws_set_ret.s_modify_ind;
        s_delete_ind = ws_set_ret.s_delete_ind;
        s_other1_ind = ws_set_ret.s_other1_ind;
        s_other2_ind = ws_set_ret.s_other2_ind;
        s_other3_ind = ws_set_ret.s_other3_ind;
        s_other4_ind = ws_set_ret.s_other4_ind;
        s_other5_ind = ws_set_ret.s_other5_ind;
        // `s_funct` and `s_op` are the two keys the chain below matches on; a branch fires only
        // when both equal its literals.
        s_sys = ws_set_ret.s_sys;
        s_funct = ws_set_ret.s_funct;
        s_op = ws_set_ret.s_op;
        // Set explicitly to false so the final return has a defined answer for unmatched or
        // unknown code pairs.
        b_ret = new PBBoolean(false);


        // The single `&` is a non-short-circuit boolean AND in C#, so both comparisons are
        // evaluated on every test, but the branch still requires both to be true. The chain stops
        // at the first matching pair and every matched branch returns, so at most one indicator is
        // ever consulted per call.
        if (s_funct == (PBString)"WORK1" & s_op == (PBString)"ICON") {
            // Only the exact value "Y" grants the permission; "N", an empty string or any other
            // value makes this branch return false.
            if (s_avail_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"ALLOW")  {
            if (s_add_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"EMAIL")  {
            if (s_modify_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"LETTER")  {
            if (s_delete_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"PRINT")  {
            if (s_other1_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"STDPRT")  {
            if (s_other2_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"STATS")  {
            if (s_other3_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"COUNT")  {
            if (s_other4_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK1" & s_op == (PBString)"SAVE")  {
            if (s_other5_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"BROAD")  {
            if (s_avail_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"QUICK")  {
            if (s_add_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"ACUST")  {
            if (s_modify_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"AADDR")  {
            if (s_delete_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"ACONT")  {
            if (s_other1_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"AATTACH")  {
            if (s_other2_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"AFAC")  {
            if (s_other3_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"MAILME")  {
            if (s_other4_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK2" & s_op == (PBString)"SCENTRE")  {
            if (s_other5_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"SHOW")  {
            if (s_avail_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"SINPUT")  {
            if (s_add_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"SETTING")  {
            if (s_modify_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"LINKED")  {
            if (s_delete_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"SNTYPE")  {
            if (s_other1_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"PROVIDER")  {
            if (s_other2_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"REQTYPE")  {
            if (s_other3_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"BOOK")  {
            if (s_other4_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK3" & s_op == (PBString)"EXPLORE")  {
            if (s_other5_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"KNOW")  {
            if (s_avail_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"WORK")  {
            if (s_add_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"SATYPE")  {
            if (s_modify_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"PROV")  {
            if (s_delete_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"HIST")  {
            if (s_other1_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"PRIORITY")  {
            if (s_other2_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"ADESC")  {
            if (s_other3_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"SGIS")  {
            if (s_other4_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK4" & s_op == (PBString)"PHONE")  {
            if (s_other5_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"SAME")  {
            if (s_avail_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"GOOGLE")  {
            if (s_add_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"ITWB")  {
            if (s_other1_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"MYDET")  {
            if (s_other2_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"UNALLOC")  {
            if (s_other3_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"SPELL")  {
            if (s_other4_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"ASUM")  {
            if (s_other5_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK5" & s_op == (PBString)"JAWS")  {
            // JAWS is the only WORK5 operation tied to `s_modify_ind`, so changing the modify flag
            // for a WORK5 caller affects only this operation.
            if (s_modify_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK6" & s_op == (PBString)"LINK")  {
            if (s_avail_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK6" & s_op == (PBString)"UDF")  {
            if (s_other1_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK6" & s_op == (PBString)"COMBNA")  {
            if (s_other2_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK6" & s_op == (PBString)"INST")  {
            if (s_other3_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK6" & s_op == (PBString)"REFNO")  {
            if (s_other4_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK6" & s_op == (PBString)"NSUM")  {
            if (s_other5_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK6" & s_op == (PBString)"INCID")  {
            if (s_add_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"EDMS")  {
            if (s_avail_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"POINTS")  {
            if (s_add_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"NEWWB")  {
            if (s_modify_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"DOCUMENT")  {
            if (s_delete_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"HISTORYSEARCH")  {
            if (s_other1_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"COUNTMORE")  {
            if (s_other2_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"SKNOW")  {
            if (s_other3_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"NATY")  {
            if (s_other4_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }else if(s_funct == (PBString)"WORK7" & s_op == (PBString)"PROPNO")  {
            if (s_other5_ind == (PBString)"Y") {
                return new PBBoolean(true);
            } else {
                return new PBBoolean(false);
            }
        }
        // Reached only when the function/operation pair matched none of the branches above, for
        // instance funct "WORK8", or op "SAVE" under WORK2. Because `b_ret` was set to false,
        // unknown pairs are denied rather than allowed.
        return b_ret;
    }

}
