/*
 * Collects the e-mail addresses for either one name or every name attached to a request. A
 * non-zero a_name_id reads that single name's email_address from sr_new_name. Otherwise a cursor
 * over sr_req_names gathers the request's name ids, and each id is then looked up in sr_new_name.
 * Null or empty addresses are skipped in both paths. The result carries the addresses in s_array
 * and the fetched name ids in s_narray.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_gen_eaddrs", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_gen_eaddrs : PBFunction_Object
{
    [PBFunctionAttribute("f_rs_gen_eaddrs", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_rs_code_ret f_rs_gen_eaddrs(PBLong a_req_id, PBLong a_name_id)
    {
        //********************************************************************
        //  Object     :  f_rs_gen_eaddrs
        //********************************************************************

        //  Variables

        PBLong		ll_src = PBLong.DefaultValue;
        PBLong		ll_req_id = PBLong.DefaultValue;
        PBLong		ll_name_id = PBLong.DefaultValue;
        // Used twice: first as the count of fetched rows, then as the index into the name-id
        // array.
        PBLong		ll_cnt = PBLong.DefaultValue;
        PBLong		ll_num_rec_add = PBLong.DefaultValue;
        // Holds SQLCode after each fetch; the fetch loop stops at the first non-zero value,
        // whether end of rows or an error.
        PBLong		ll_clrsqlcode = PBLong.DefaultValue;
        // A separate counter so that addresses are packed without gaps when some names have none.
        PBLong ll_arraytofill = PBLong.DefaultValue;

        // Name ids in fetch order; it is filled only on the request path.
        PBUnboundedLongArray	lll_array = new PBUnboundedLongArray();
        PBString		ls_email = PBString.DefaultValue;
        PBUnboundedStringArray		lds_array = new PBUnboundedStringArray();

        DBCursor dc_fill=null;

        c__st_rs_code_ret	lst_parm = ( c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));


        ll_req_id = a_req_id ;

        ll_name_id = a_name_id ;

        // A non-zero name id takes precedence, and a_req_id is then ignored.
        if ((bool)(ll_name_id != (PBLong)new PBInt(0)))
        {

            // select e-mail from sr_new_name

            IPBValue[] lv_email = new IPBValue[] { ls_email };
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[]{"select email_address " +
                          "    from sr_new_name " +
                          "   where name_id = ", " "},
                        new IPBValue[] { ll_name_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false)}),
                new IPBValue[] { ll_name_id },
                lv_email, new PBDataType[] {  PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_email = (PBString)lv_email[0];

            // A null or empty address leaves the array empty, so callers get zero addresses rather
            // than a blank entry.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_email) | ls_email == new PBString("")))
            {
            } else
            {
                ((PBArray)lds_array)[lds_array.Extend(1)] = ls_email ;
            } //endif
        } else
        {

            // build an array of name_id's from sr_req_names
            if(dc_fill == null) dc_fill = new DBCursor("__DBVARPrefix_c2",new String[]  {
                "   select name_id" +
                "    from sr_req_names " +
                "   where request_id = "," "},          new IPBValue[] {  ll_req_id },
                c__traveller.GetCurrentApplication().sqlca);
            // dc_fill is always null at this point, so the cursor is built on each call and bound
            // to ll_req_id.
            PBSQL.Open(PBSession.CurrentSession.rtthis, dc_fill);

            ll_cnt = (PBLong)new PBInt(0) ;
            ll_clrsqlcode = (PBLong)new PBInt(0) ;

            while ((bool)(ll_clrsqlcode == (PBLong)new PBInt(0)))
            {
                IPBValue[] lv_src = new IPBValue[] { ll_src };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, dc_fill, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long},
                    lv_src);
                ll_src = (PBLong)lv_src[0];

                // SQLCode must be read right after the fetch, before any other statement on sqlca
                // replaces it.
                ll_clrsqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode ;

                if ((bool)(ll_clrsqlcode == (PBLong)new PBInt(0)))
                {
                    // Extend grows the array to ll_cnt before the assignment; three fetched rows
                    // give entries 1 to 3.
                    ll_cnt += (PBLong)new PBInt(1) ;
                    ((PBArray)lll_array)[lll_array.Extend((int)ll_cnt)] = ll_src ;

                } //endif
            } //endwhile
            // The cursor is closed before the per-name selects run on the same transaction.
            PBSQL.Close(PBSession.CurrentSession.rtthis, dc_fill);


            //get each address
            ll_num_rec_add = PBSystemFunctions.UpperBound((PBAny)lll_array) ;

            ll_cnt = (PBLong)new PBInt(0) ;
            ll_arraytofill = (PBLong)new PBInt(0) ;
            // Walks indexes 1 to UpperBound; an empty request yields no iterations and empty
            // results.
            while ((bool)(ll_cnt < ll_num_rec_add))
            {
                ll_cnt += (PBLong)new PBInt(1) ;

                ll_src = (PBLong)((PBArray)lll_array)[ll_cnt] ;

                // Reset so that a select that assigns nothing leaves an empty value, which the
                // check below then skips.
                ls_email = new PBString("") ;

                IPBValue[] lv_email = new IPBValue[] { ls_email };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]{"select email_address " +
                              "    from sr_new_name " +
                              "   where name_id = ", " "},
                            new IPBValue[] { ll_src }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false)}),
                    new IPBValue[] { ll_src },
                    lv_email, new PBDataType[] {PBDataType.String},
                    c__traveller.GetCurrentApplication().sqlca);
                ls_email = (PBString)lv_email[0];


                // if an e-mail address exists, save the e-mail address
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_email) | ls_email == new PBString("")))
                {
                } else
                {

                    // For example, ids 5, 7 and 9 with no address for 7 give two addresses but
                    // three ids, so the indexes of the two arrays do not line up.
                    ll_arraytofill += (PBLong)new PBInt(1) ;
                    ((PBArray)lds_array)[lds_array.Extend((int)ll_arraytofill)] = ls_email ;

                } //endif
            } //endwhile
        } //endif

        //save the e-mail addresses and the name ids
        lst_parm.s_array.AssignFrom( lds_array) ;
        // On the single-name path this copies an empty array, because no ids were fetched.
        lst_parm.s_narray.AssignFrom( lll_array) ;

        return lst_parm;

    }


    public c__f_rs_gen_eaddrs() {}
}
