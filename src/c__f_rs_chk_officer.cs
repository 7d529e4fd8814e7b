/*
 * Resolves which responsible officer code should actually receive work, starting from a_officer. A
 * blank or null code, or one with no sr_responsible row, yields the default responsible_code from
 * sr_parameters. An officer who is terminated, inactive or fails the calendar test is passed over
 * to the other_officer named on their row, and that chain is followed for at most ten lookups. The
 * result is the first officer kept by the availability or calendar checks, or the sr_parameters
 * default when the chain ends without one.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_officer", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_officer : PBFunction_Object {
    [PBFunction("f_rs_chk_officer", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_chk_officer(PBString a_officer) {
        #region Local variables
        PBInt ll_find = new PBInt() ;
        PBString ls_officer_to_use = new PBString() ;
        PBString ls_other = new PBString() ;
        PBString ls_status = new PBString() ;
        PBString ls_terminate = new PBString() ;
        PBString ls_find = new PBString() ;
        PBString ls_calendar_code = new PBString() ;
        PBString ls_resp = new PBString() ;
        PBBoolean lb_unavail = new PBBoolean() ;
        PBBoolean lb_calendar = new PBBoolean() ;
    #endregion

        ls_officer_to_use=a_officer ;

        // Null, empty and a single space all count as no officer. A code of two spaces is not
        // caught here and goes on to the lookup.
        if((bool)(PBSystemFunctions.IsNull(ls_officer_to_use) | ls_officer_to_use == (new PBString("")) | ls_officer_to_use == (new PBString(" ")))){
            IPBValue[] __arg1 = new IPBValue[] { ls_resp};
            // The fallback code is read from sr_parameters with no filter; the same query serves
            // every fallback in this function.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] {"select responsible_code     from sr_parameters "}, null),
                    new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
                null,
                __arg1,
                new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca ) ;
            ls_resp=(PBString)__arg1[0] ;

            return ls_resp;

        }
        else{
            IPBValue[] __arg2 = new IPBValue[] { ls_status, ls_other, ls_terminate, ls_calendar_code};
            // Reads the officer's row with the code bound as a parameter. The outputs come back
            // through __arg2 in the order status_ind, other_officer, terminate_ind, calendar_code.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(
                    new DBStatement(new string[] {"select status_ind,other_officer,terminate_ind,calendar_code     from sr_responsible    where responsible_code = ", 
                        " "}, new IPBValue[] { ls_officer_to_use}), 
                        new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
                    new IPBValue[] { ls_officer_to_use}, 
                    __arg2,
                    new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca ) ;
                ls_status=(PBString)__arg2[0] ;
                ls_other=(PBString)__arg2[1] ;
                ls_terminate=(PBString)__arg2[2] ;
                ls_calendar_code=(PBString)__arg2[3] ;

            // Any non-zero SQLCode, whether not-found or an error, sends the caller to the default
            // officer instead of following other_officer.
            if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (new PBInt(0)))){
                IPBValue[] __arg3 = new IPBValue[] { ls_resp};
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(new string[] {"select responsible_code     from sr_parameters "}, null),
                        new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
                        null, 
                        __arg3, 
                        new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca ) ;
                ls_resp=(PBString)__arg3[0] ;

                return ls_resp;

            }
            else{
                // A terminated ("Y") or inactive ("N") officer is still kept when
                // f_rs_chk_officer_availability returns true. Otherwise control drops out of this
                // if/else into the delegate search.
                if((bool)(ls_terminate == (new PBString("Y")) | ls_status == (new PBString("N")))){
                    lb_unavail=c__f_rs_chk_officer_availability.f_rs_chk_officer_availability(ls_officer_to_use);
                    if((bool)(lb_unavail == (new PBBoolean(true)))){
                        return ls_officer_to_use;

                    }

                }
                else{
                    // With no calendar code, the availability function alone decides.
                    if((bool)(PBSystemFunctions.IsNull(ls_calendar_code) | ls_calendar_code == (new PBString(" ")) | ls_calendar_code == (new PBString("")))){
                        lb_unavail=c__f_rs_chk_officer_availability.f_rs_chk_officer_availability(ls_officer_to_use);
                        if((bool)(lb_unavail == (new PBBoolean(true)))){
                            return ls_officer_to_use;

                        }

                    }
                    else{
                        // With a calendar code, a false result from f_rs_chk_calendar keeps the
                        // officer. A true result passes them over without checking availability.
                        lb_calendar=c__f_rs_chk_calendar.f_rs_chk_calendar(ls_calendar_code);
                        if((bool)(lb_calendar == (new PBBoolean(false)))){
                            return ls_officer_to_use;

                        }

                    }

                }

                // Search state: ls_find is the Y/N loop flag, ls_resp is set to null so that an
                // unsuccessful search can be detected after the loop, and ll_find counts the links
                // followed.
                ls_find=new PBString("Y") ;

                ls_officer_to_use=ls_other ;

                ls_resp.SetNull();
                ll_find=new PBInt(0) ;

                while((bool)(ls_find == (new PBString("Y")))){
                    ll_find++;

                    // The loop stops when the chain runs out (no other_officer) or once ll_find
                    // reaches 11, after ten lookups. This bound also ends cycles such as A naming
                    // B and B naming A.
                    if((bool)(PBSystemFunctions.IsNull(ls_officer_to_use) | ls_officer_to_use == (new PBString("")) | ls_officer_to_use == (new PBString(" ")) | ll_find > (new PBInt(10)))){
                        ls_find=new PBString("N") ;

                    }
                    else{
                        IPBValue[] __arg4 = new IPBValue[] { ls_status, ls_other, ls_terminate, ls_calendar_code};
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(
                                new DBStatement(new string[] {"select status_ind,other_officer,terminate_ind,calendar_code     from sr_responsible    where responsible_code = ", 
                                    " "}, new IPBValue[] { ls_officer_to_use}), 
                                    new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
                                    new IPBValue[] { ls_officer_to_use}, 
                                    __arg4,
                                    new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca ) ;
                                ls_status=(PBString)__arg4[0] ;
                                ls_other=(PBString)__arg4[1] ;
                                ls_terminate=(PBString)__arg4[2] ;
                                ls_calendar_code=(PBString)__arg4[3] ;

                        // A missing or failed delegate row ends the search with ls_resp still
                        // null.
                        if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (new PBInt(0)))){
                            ls_find=new PBString("N") ;

                        }
                        else{
                            // The same terminated or inactive test as for the first officer. A
                            // rejected delegate hands on to their own other_officer.
                            if((bool)(ls_terminate == (new PBString("Y")) | ls_status == (new PBString("N")))){
                                lb_unavail=c__f_rs_chk_officer_availability.f_rs_chk_officer_availability(ls_officer_to_use);

                                if((bool)(lb_unavail == (new PBBoolean(true)))){
                                    ls_resp=ls_officer_to_use;

                                    ls_find=new PBString("N") ;

                                }
                                else{
                                    ls_officer_to_use=ls_other ;

                                }

                            }
                            else{
                                if((bool)(PBSystemFunctions.IsNull(ls_calendar_code) | ls_calendar_code == (new PBString(" ")) | ls_calendar_code == (new PBString("")))){
                                    lb_unavail=c__f_rs_chk_officer_availability.f_rs_chk_officer_availability(ls_officer_to_use);
                                    if((bool)(lb_unavail == (new PBBoolean(true)))){
                                        ls_resp=ls_officer_to_use;
                                        ls_find=new PBString("N") ;

                                    }

                                }
                                else{
                                    // Unlike the first officer, a delegate with a calendar code is
                                    // kept only when the calendar result is false and the
                                    // availability result is also true.
                                    lb_calendar = c__f_rs_chk_calendar.f_rs_chk_calendar(ls_calendar_code);

                                    if((bool)(lb_calendar == (new PBBoolean(false)))){
                                        lb_unavail=c__f_rs_chk_officer_availability.f_rs_chk_officer_availability(ls_officer_to_use);

                                        if((bool)(lb_unavail == (new PBBoolean(true)))){
                                            ls_resp=ls_officer_to_use;

                                            ls_find=new PBString("N") ;

                                        }

                                    }

                                }

                                // A delegate not kept above hands on to their own other_officer;
                                // one who was kept has already ended the search.
                                ls_officer_to_use=ls_other ;

                            }

                        }

                    }

                }

                // ls_resp is still null unless a delegate was accepted, so an exhausted, broken or
                // over-long chain falls back to the sr_parameters default. For example, if A is
                // terminated, unavailable and names B, and B is active with a blank calendar and
                // available, the loop sets ls_resp to B and B is returned.
                if((bool)(PBSystemFunctions.IsNull(ls_resp) | ls_resp == (new PBString("")) | ls_resp == (new PBString(" ")))){
                    IPBValue[] __arg5 = new IPBValue[] { ls_resp};
                    PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(
                                new DBStatement(new string[] {"select responsible_code     from sr_parameters "}, null),
                                new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
                            null, 
                    __arg5, 
                    new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca ) ;
                    ls_resp=(PBString)__arg5[0] ;

                }

                return ls_resp ;

            }

        }

    }

    public c__f_rs_chk_officer () {

    }
}
