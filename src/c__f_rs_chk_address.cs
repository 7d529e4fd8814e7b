/*
 * Answers a yes/no permission question for the address screens. The caller passes a
 * c__st_rs_set_ret holding a function code (s_funct), an operation code (s_op) and nine indicator
 * flags, and f_rs_chk_address returns true only when the pair matches one of its rules and that
 * rule's flag equals "Y". Each rule ties one (s_funct, s_op) pair, or one operation over a set of
 * function codes, to exactly one flag. The first matching rule returns at once, and a pair that no
 * rule names yields false. The class keeps no state, so calls are independent and need no set
 * order.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// Attribute registering the class as a PowerBuilder function group; the static method below is the
/// entry callers use.
/// </summary>
[PBGroup("f_rs_chk_address",PBGroupType.Function,"c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_chk_address : Sybase.PowerBuilder.PBFunction_Object
{
    #region Static methods
    #region f_rs_chk_address
    //<summary>
    // Function        ref       c__st_rs_set_ret
    //</summary>
    [PBFunction("f_rs_chk_address",PBModifier.Public,PBFunctionType.Function)]
    public static PBBoolean f_rs_chk_address(c__st_rs_set_ret a_param)
    {
        // Locals mirror the structure's fields so each test below compares plain strings.
        // s_avail_ind through s_other5_ind are the nine indicator slots that all the rules share.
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
        PBBoolean return_value = PBBoolean.DefaultValue;
        // l_param starts as a session-created instance and is then reassigned from
        // PBClone(a_param); every code and flag read below comes from l_param, not directly from
        // a_param.
        c__st_rs_set_ret l_param = (c__st_rs_set_ret)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_rs_set_ret));

        // Statements
        l_param = PBSystemFunctions.PBClone(a_param);
        // All fields are read once, up front; the rules below only compare these locals and never
        // write anything back to the structure.
        s_avail_ind = l_param.s_avail_ind;
        s_add_ind = l_param.s_add_ind;
        s_modify_ind = l_param.s_modify_ind;
        s_delete_ind = l_param.s_delete_ind;
        s_other1_ind = l_param.s_other1_ind;
        s_other2_ind = l_param.s_other2_ind;
        s_other3_ind = l_param.s_other3_ind;
        s_other4_ind = l_param.s_other4_ind;
        s_other5_ind = l_param.s_other5_ind;
        s_sys = l_param.s_sys;
        s_funct = l_param.s_funct;
        s_op = l_param.s_op;
        // This is the default answer for any (s_funct, s_op) pair that no rule matches. For
        // example, s_op "EDIT" with s_funct "LIST" matches nothing, because LIST appears only in
        // the ALLOW list and in the ICON rule, so it falls through to false.
        return_value = new PBBoolean(false);

        // 1001-1 User is granted use of Address Detail screen.
        if (s_op == "ALLOW" && (s_funct == "ADDRDET" || s_funct == "ADDRNOTE"
                || s_funct == "LOCALITY" || s_funct == "STREETSEG"
                || s_funct == "STREETTYPE" || s_funct == "UNIQUE"
                || s_funct == "ROADTYPE" || s_funct == "ROADRESP"
                || s_funct == "COMPADDR" || s_funct == "MUNICIP"
                || s_funct == "ADDRTYPE" || s_funct == "ADDRSUM1"
                || s_funct == "LIST" || s_funct == "SUMMARY"
                || s_funct == "STRNOTE"))
        {
        // The ALLOW rule covers the widest set: the twelve codes shared by EDIT, NEW and DELETE,
        // plus ADDRSUM1, LIST and SUMMARY. It is decided by s_avail_ind alone, and any value other
        // than exactly "Y", such as "N" or an empty string, returns false.
        if (s_avail_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1001-2 Edit Address Detail
        }

        // The EDIT, NEW and DELETE blocks test the same twelve function codes and differ only in
        // the flag they consult: s_modify_ind, s_add_ind and s_delete_ind. A code added to just
        // one of these lists changes only that operation.
        if (s_op == "EDIT" && (s_funct == "ADDRDET" || s_funct == "ADDRNOTE"
                || s_funct == "LOCALITY" || s_funct == "STREETSEG"
                || s_funct == "STREETTYPE" || s_funct == "UNIQUE"
                || s_funct == "ROADTYPE" || s_funct == "ROADRESP"
                || s_funct == "COMPADDR" || s_funct == "MUNICIP"
                || s_funct == "ADDRTYPE" || s_funct == "STRNOTE"))
        {
        if (s_modify_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1001-3 Create Address Detail
        }

        // NEW is decided by s_add_ind independently of s_modify_ind, so with s_add_ind "Y" and
        // s_modify_ind "N" a create is allowed while an edit of the same code is refused.
        if (s_op == "NEW" && (s_funct == "ADDRDET" || s_funct == "ADDRNOTE"
                || s_funct == "LOCALITY" || s_funct == "STREETSEG"
                || s_funct == "STREETTYPE" || s_funct == "UNIQUE"
                || s_funct == "ROADTYPE" || s_funct == "ROADRESP"
                || s_funct == "COMPADDR" || s_funct == "MUNICIP"
                || s_funct == "ADDRTYPE" || s_funct == "STRNOTE"))
        {
        if (s_add_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1001-4 Delete Address Detail
        }

        // With s_funct "STREETSEG", s_op "DELETE" and s_delete_ind "N", the result is false even
        // if every other flag is "Y", because only this one flag is consulted.
        if (s_op == "DELETE" && (s_funct == "ADDRDET" || s_funct == "ADDRNOTE"
                || s_funct == "LOCALITY" || s_funct == "STREETSEG"
                || s_funct == "STREETTYPE" || s_funct == "UNIQUE"
                || s_funct == "ROADTYPE" || s_funct == "ROADRESP"
                || s_funct == "COMPADDR" || s_funct == "MUNICIP"
                || s_funct == "ADDRTYPE" || s_funct == "STRNOTE"))
        {
        if (s_delete_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1001-5 Link Address to Individual
        }

        // COMBADDR is in none of the lists above, so its three operations reach these rules: ALLOW
        // uses s_avail_ind, CHANGE uses s_other1_ind and ONLY uses s_other2_ind.
        if (s_funct == "COMBADDR" && s_op == "ALLOW")
        {
        if (s_avail_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1001-6 Change Individual Address
        }

        if (s_funct == "COMBADDR" && s_op == "CHANGE")
        {
        if (s_other1_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1001-7 Link Only on Individual Address
        }

        if (s_funct == "COMBADDR" && s_op == "ONLY")
        {
        if (s_other2_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1002-1  Use Address Icon
        }

        // LIST with op ICON checks s_add_ind, not s_avail_ind. LIST with ALLOW was already
        // answered by the first rule, so the two never overlap.
        if (s_funct == "LIST" && s_op == "ICON")
        {
        if (s_add_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-1  General Summary Control
        }

        // From here on, each function code ADDRSUM1 to ADDRSUM5 carries several sub-operations,
        // and consecutive operations take the flags in a fixed rotation: avail, add, modify,
        // delete, then other1 to other5. ADDRSUM1 starts at add, so SUMGEN uses s_add_ind and its
        // last operation, SUMBCN, lands on s_other5_ind.
        if (s_funct == "ADDRSUM1" && s_op == "SUMGEN")
        {
        if (s_add_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-2 Summary Name Tab Control
        }

        if (s_funct == "ADDRSUM1" && s_op == "SUMNAM")
        {
        if (s_modify_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-3  Summary Request Tap Control
        }

        if (s_funct == "ADDRSUM1" && s_op == "SUMREQ")
        {
        if (s_delete_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-4 Summary Attachment Tab Control
        }

        if (s_funct == "ADDRSUM1" && s_op == "SUMATT")
        {
        if (s_other1_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-5 Summary Bin Tab Control
        }

        if (s_funct == "ADDRSUM1" && s_op == "SUMBIN")
        {
        if (s_other2_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-6 Summary Billing and Tax Class Control
        }

        if (s_funct == "ADDRSUM1" && s_op == "SUMBTC")
        {
        if (s_other3_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-7 summary Billing Consumption Graph Tabn Control
        }

        if (s_funct == "ADDRSUM1" && s_op == "SUMBCG")
        {
        if (s_other4_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-8 Summary Billing monthly Consumption Control
        }

        if (s_funct == "ADDRSUM1" && s_op == "SUMBCN")
        {
        if (s_other5_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-9  Summary VIEWS Button Control
        }

        // ADDRSUM2 restarts the rotation at s_avail_ind with SUMVIE. The same nine-slot pattern
        // repeats for ADDRSUM3, ADDRSUM4 and ADDRSUM5, each using every flag exactly once.
        if (s_funct == "ADDRSUM2" && s_op == "SUMVIE")
        {
        if (s_avail_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-10 Summary OFFER Button Control
        }

        if (s_funct == "ADDRSUM2" && s_op == "SUMOFF")
        {
        if (s_add_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-11 summary NOTIFY Button Control
        }

        if (s_funct == "ADDRSUM2" && s_op == "SUMNOT")
        {
        if (s_modify_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-12 Summary AUDIT Button control
        }

        if (s_funct == "ADDRSUM2" && s_op == "SUMAUD")
        {
        if (s_delete_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-13 summary STRIKE Button Control
        }

        if (s_funct == "ADDRSUM2" && s_op == "SUMSTR")
        {
        if (s_other1_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-14 Summary EVENT Button Controlmp
        }

        if (s_funct == "ADDRSUM2" && s_op == "SUMEVT")
        {
        if (s_other2_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-15 Summary DOC Button Control
        }

        if (s_funct == "ADDRSUM2" && s_op == "SUMDOC")
        {
        if (s_other3_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-16 General Edit Button Control
        }

        if (s_funct == "ADDRSUM2" && s_op == "EDTGEN")
        {
        if (s_other4_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-18 General Add Button Control
        }

        // ADDGEN takes the last slot, s_other5_ind, so ADDRSUM2 has no unused flag left; the next
        // operation, DELGEN, is keyed under ADDRSUM3 instead.
        if (s_funct == "ADDRSUM2" && s_op == "ADDGEN")
        {
        if (s_other5_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-19 General Delete Control
        }

        if (s_funct == "ADDRSUM3" && s_op == "DELGEN")
        {
        if (s_avail_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-20 Attachment Edit Control
        }

        if (s_funct == "ADDRSUM3" && s_op == "EDTATT")
        {
        if (s_add_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-21 Attachment Add Control
        }

        // The flag follows the operation's position in the rotation, not its name. ADDATT is
        // decided by s_modify_ind, while EDTATT is decided by s_add_ind.
        if (s_funct == "ADDRSUM3" && s_op == "ADDATT")
        {
        if (s_modify_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-22 Attchment Delete Control
        }

        if (s_funct == "ADDRSUM3" && s_op == "DELATT")
        {
        if (s_delete_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-23 Notification Edit Control
        }

        if (s_funct == "ADDRSUM3" && s_op == "EDTNOT")
        {
        if (s_other1_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-24 Notification Add Control
        }

        if (s_funct == "ADDRSUM3" && s_op == "ADDNOT")
        {
        if (s_other2_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-25 Notification Delete Control
        }

        // Worked case: s_funct "ADDRSUM3" with s_op "DELNOT" matches no earlier rule, matches this
        // one, and the answer is s_other3_ind == "Y". With s_other3_ind "N", the call returns
        // false here without reaching any later rule.
        if (s_funct == "ADDRSUM3" && s_op == "DELNOT")
        {
        if (s_other3_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-26 Document Upload Control
        }

        if (s_funct == "ADDRSUM3" && s_op == "UNLDOC")
        {
        if (s_other4_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-27 Document View Control
        }

        if (s_funct == "ADDRSUM3" && s_op == "VEWDOC")
        {
        if (s_other5_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-28 UDFCHAR Tab Control
        }

        if (s_funct == "ADDRSUM4" && s_op == "SUMUDF")
        {
        if (s_avail_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-29 UDFCHAR Add Control
        }

        // Within ADDRSUM4, the names and flags happen to line up: ADDUDF uses s_add_ind, EDTUDF
        // uses s_modify_ind and DELUDF uses s_delete_ind, unlike the pattern in ADDRSUM3.
        if (s_funct == "ADDRSUM4" && s_op == "ADDUDF")
        {
        if (s_add_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-30 UDFCHAR Edit Control
        }

        if (s_funct == "ADDRSUM4" && s_op == "EDTUDF")
        {
        if (s_modify_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-31 UDFCHAR Delete Control
        }

        if (s_funct == "ADDRSUM4" && s_op == "DELUDF")
        {
        if (s_delete_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-32 Attachment View Control
        }

        if (s_funct == "ADDRSUM4" && s_op == "VEWFAC")
        {
        if (s_other1_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-33 Summary Owner Omega Control
        }

        if (s_funct == "ADDRSUM4" && s_op == "OWNER")
        {
        if (s_other2_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-34 Summary MAP button Control
        }

        if (s_funct == "ADDRSUM4" && s_op == "MAP")
        {
        if (s_other3_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-35 Summary Associated Open control
        }

        if (s_funct == "ADDRSUM4" && s_op == "ASSOC")
        {
        if (s_other4_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-36 Summary Propertyset Tab Control
        }

        if (s_funct == "ADDRSUM4" && s_op == "PROP")
        {
        if (s_other5_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-37 summary New Button Control
        }

        // ADDRSUM5 runs the full rotation once more, from NEWREQ on s_avail_ind to REFDOC on
        // s_other5_ind.
        if (s_funct == "ADDRSUM5" && s_op == "NEWREQ")
        {
        if (s_avail_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-38 Attribute Open Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "ATTRIB")
        {
        if (s_add_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-39 Alias Open Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "ALIAS")
        {
        if (s_modify_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-40 Memo Open Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "MEMO")
        {
        if (s_delete_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-41 Theme Open Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "THEME")
        {
        if (s_other1_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-42 Notice Open Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "NOTICE")
        {
        if (s_other2_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-43 Object Incident Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "OBIN")
        {
        if (s_other3_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-44 Incident Open Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "INCIDENT")
        {
        if (s_other4_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-45 Referenced Document Open Control
        }

        if (s_funct == "ADDRSUM5" && s_op == "REFDOC")
        {
        if (s_other5_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-46 ALLOW button televant to enable/disable button control
        }

        // ADDRSUM6 has only three operations: AALLOW on s_avail_ind, AEDIT on s_modify_ind and
        // HWASTE on s_other1_ind. Its other six flags are read by no rule, so any other op for
        // ADDRSUM6 falls through to false.
        if (s_funct == "ADDRSUM6" && s_op == "AALLOW")
        {
        if (s_avail_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-47 EDIT ADD/RELATE button control
        }

        if (s_funct == "ADDRSUM6" && s_op == "AEDIT")
        {
        if (s_modify_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);

        // 1003-48 hazardous Type Edit Control
        }

        if (s_funct == "ADDRSUM6" && s_op == "HWASTE")
        {
        if (s_other1_ind == "Y") return new PBBoolean(true);
        else return new PBBoolean(false);
        }

        // This line is reached only when no rule matched, and return_value is still the false set
        // before the tests. No two rules name the same pair, so the order of the tests changes no
        // answer; a new rule that repeats an existing pair would never run if placed after it.
        return return_value;

    }
    #endregion
    #endregion

    #region Constructor
    /// <summary>
    /// Empty constructor; all the behaviour lives in the static method, which needs no instance.
    /// </summary>
    public c__f_rs_chk_address()
    {
    }
    #endregion
} // End of class
