/*
 * Decides whether one requested permission is granted, using a structure that carries a function
 * group (s_funct), an operation (s_op) and a set of Y/N indicator fields. Each group and operation
 * pair selects exactly one indicator, and the result is true only when that indicator equals "Y".
 * The checks form a chain of if/else tests in which every branch returns, so the first matching
 * pair decides. Any pair not listed falls through to false.
 */
using Sybase.PowerBuilder;

[PBGroup("f_rs_chk_mview", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_mview : PBFunction_Object {
    /// <summary>
    /// Public static entry point that returns a PBBoolean. Nothing is written back to a_param.
    /// </summary>
    [PBFunction("f_rs_chk_mview", PBModifier.Public, PBFunctionType.Function)]
    public static PBBoolean f_rs_chk_mview(c__st_rs_set_ret a_param) {
        #region Local variables
        PBString ls_avail_ind = new PBString() ;
        PBString ls_add_ind = new PBString() ;
        PBString ls_modify_ind = new PBString() ;
        PBString ls_delete_ind = new PBString() ;
        PBString ls_other1_ind = new PBString() ;
        PBString ls_other2_ind = new PBString() ;
        PBString ls_other3_ind = new PBString() ;
        PBString ls_other4_ind = new PBString() ;
        PBString ls_other5_ind = new PBString() ;
        PBString ls_sys = new PBString() ;
        PBString ls_funct = new PBString() ;
        PBString ls_op = new PBString() ;
        PBBoolean lb_return = new PBBoolean() ;
        #endregion


        // A fresh instance is created through the current session and then replaced on the next
        // line by a clone of a_param, so every read below comes from the clone.
        c__st_rs_set_ret lstr_empty = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));

        lstr_empty = PBSystemFunctions.PBClone(a_param);


        // Each field is copied to a local variable, and the tests below compare these locals,
        // never the structure itself.
        ls_avail_ind=lstr_empty.s_avail_ind;
        ls_add_ind=lstr_empty.s_add_ind;
        ls_modify_ind=lstr_empty.s_modify_ind;
        ls_delete_ind=lstr_empty.s_delete_ind;
        ls_other1_ind=lstr_empty.s_other1_ind;
        ls_other2_ind=lstr_empty.s_other2_ind;
        ls_other3_ind=lstr_empty.s_other3_ind;
        ls_other4_ind=lstr_empty.s_other4_ind;
        ls_other5_ind=lstr_empty.s_other5_ind;
        ls_sys=lstr_empty.s_sys;
        ls_funct=lstr_empty.s_funct;
        ls_op=lstr_empty.s_op;


        // Default answer, returned only when no pair below matches. For example, funct "GEN" with
        // op "EDIT" matches nothing, reaches the final else and yields false.
        lb_return=new PBBoolean(false) ;
        // GEN/ALLOW is governed by s_avail_ind: "Y" gives true, and any other value, blank
        // included, gives false. Both sides of the & are evaluated and both must hold.
        if ((bool)(ls_funct == (new PBString("GEN")) & ls_op == (new PBString("ALLOW"))))
        {
            if ((bool)(ls_avail_ind == (new PBString("Y"))))
            {
                return new PBBoolean(true) ;

            }
            else{
                    return new PBBoolean(false) ;

            }

        }
        else
        {
            // GEN/ICON reads s_other1_ind rather than s_avail_ind, so a structure with avail "Y"
            // but other1 "N" is refused here.
            if ((bool)(ls_funct == (new PBString("GEN")) & ls_op == (new PBString("ICON"))))
            {
                if ((bool)(ls_other1_ind == (new PBString("Y"))))
                {
                    return new PBBoolean(true) ;

                }
                else{
                        return new PBBoolean(false) ;

                }

            }
            else
            {
                // GEN/ADMIN is governed by s_other2_ind.
                if ((bool)(ls_funct == (new PBString("GEN")) & ls_op == (new PBString("ADMIN"))))
                {
                    if ((bool)(ls_other2_ind == (new PBString("Y"))))
                    {
                        return new PBBoolean(true) ;

                    }
                    else{
                            return new PBBoolean(false) ;

                    }
                }
                else
                {
                    // The EXT group mirrors GEN: EVERYONE uses s_avail_ind, GROUP uses
                    // s_other1_ind and PRIVATE uses s_other2_ind. The same indicator can therefore
                    // answer for two different pairs.
                    if ((bool)(ls_funct == (new PBString("EXT")) & ls_op == (new PBString("EVERYONE"))))
                    {
                        if ((bool)(ls_avail_ind == (new PBString("Y"))))
                        {
                            return new PBBoolean(true) ;
                        }
                        else{
                                return new PBBoolean(false) ;

                        }

                    }
                    else
                    {
                        // EXT/GROUP is granted when s_other1_ind is "Y".
                        if ((bool)(ls_funct == (new PBString("EXT")) & ls_op == (new PBString("GROUP"))))
                        {
                            if ((bool)(ls_other1_ind == (new PBString("Y"))))
                            {
                                return new PBBoolean( true);

                            }
                            else{
                                    return new PBBoolean(false) ;

                            }

                        }
                        else
                        {
                            // EXT/PRIVATE is granted when s_other2_ind is "Y".
                            if ((bool)(ls_funct == (new PBString("EXT")) & ls_op == (new PBString("PRIVATE"))))
                            {
                                if ((bool)(ls_other2_ind == (new PBString("Y"))))
                                {
                                    return new PBBoolean(true) ;

                                }
                                else{
                                        return new PBBoolean(false) ;

                                }

                            }
                            else
                            {
                                // FUNCT pairs map to their own indicators: ADD to s_add_ind, EDIT
                                // to s_modify_ind and DELETE to s_delete_ind. For example, funct
                                // "FUNCT", op "EDIT", s_modify_ind "Y" and s_add_ind "N" returns
                                // true.
                                if ((bool)(ls_funct == (new PBString("FUNCT")) & ls_op == (new PBString("ADD"))))
                                {
                                    if ((bool)(ls_add_ind == (new PBString("Y"))))
                                    {
                                        return new PBBoolean(true) ;

                                    }
                                    else{
                                            return new PBBoolean(false) ;

                                    }

                                }
                                else
                                {
                                    if ((bool)(ls_funct == (new PBString("FUNCT")) & ls_op == (new PBString("EDIT"))))
                                    {
                                        if ((bool)(ls_modify_ind == (new PBString("Y"))))
                                        {
                                            return new PBBoolean(true) ;

                                        }
                                        else{
                                                return new PBBoolean(false) ;

                                        }

                                    }
                                    else
                                    {
                                        if ((bool)(ls_funct == (new PBString("FUNCT")) & ls_op == (new PBString("DELETE"))))
                                        {
                                            if ((bool)(ls_delete_ind == (new PBString("Y"))))
                                            {
                                                return new PBBoolean( true);

                                            }
                                            else{
                                                    return new PBBoolean(false) ;

                                            }

                                        }
                                        else
                                        {
                                            // COPY has no indicator of its own and shares
                                            // s_other1_ind with GEN/ICON and EXT/GROUP.
                                            if ((bool)(ls_funct == (new PBString("FUNCT")) & ls_op == (new PBString("COPY"))))
                                            {
                                                if ((bool)(ls_other1_ind == (new PBString("Y"))))
                                                {
                                                    return new PBBoolean(true) ;

                                                }
                                                else{
                                                        return new PBBoolean(false) ;

                                                }

                                            }
                                            else
                                            {
                                                // Reached for any unlisted pair, including a known
                                                // operation under the wrong group such as
                                                // FUNCT/ALLOW, and returns the false set earlier.
                                                return lb_return;

                                            }

                                        }

                                    }

                                }

                            }

                        }

                    }

                }

            }

        }
    }

    /// <summary>
    /// Empty constructor; the function is static and needs no instance.
    /// </summary>
    public c__f_rs_chk_mview () {

    }
}
