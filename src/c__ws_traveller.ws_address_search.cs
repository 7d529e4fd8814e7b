/*
 * Checks the caller's credentials, then runs an address search for a validated user and returns
 * its result. On failed login the returned result carries only the login status and message. On
 * success it reads the user's security group with a case-insensitive match on user_id, then runs
 * the search.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
    [PBGroupAttribute("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl")]
    public partial class c__ws_traveller : PBNonVisualObject
    {
        [PBFunctionAttribute("ws_address_search", PBModifier.Public, PBFunctionType.Event)]
        public virtual c__address_lookup_result ws_address_search(PBString user_id, PBString password, c__address_search a_addr_srch)
        {
            // Declaration of local variables
            PBLong ll_ws_status = PBLong.DefaultValue;
            PBLong ll_pos = PBLong.DefaultValue;
            PBString ls_ws_message = PBString.DefaultValue;
            PBString ls_security = PBString.DefaultValue;
            PBBoolean lb_validation = PBBoolean.DefaultValue;
            c__nvo_address_search of_address = null;
            c__login_result lnv_login;
            c__address_lookup_result ds_lookup;
            
            lnv_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            ds_lookup = (c__address_lookup_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_result));

            // Status, message and the validated flag are all read from this login result. Later
            // steps depend only on these three values.
            lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validation = lnv_login.validated;
            ll_ws_status = lnv_login.ws_status;
            ls_ws_message = lnv_login.ws_message;
            // A failed login skips the query and the search, so the freshly created result goes
            // back with just the login status and message.
            if (lb_validation == false)
            {
                ds_lookup.ws_status = ll_ws_status;
                ds_lookup.ws_message = ls_ws_message;
            }
            else
            {
                of_address = (c__nvo_address_search)CreateInstance(typeof(c__nvo_address_search));
                IPBValue[] into_values = new IPBValue[] { ls_security };
                IntPtr rt_this = PBSession.CurrentSession.rtthis;
                string[] sql_parts = new string[] { "select security_group \r\n" +
"    from sr_responsible \r\n" +
"   where upper (user_id)= upper (", ")" };
                DBStatement sql_statement = new DBStatement(sql_parts, new IPBValue[] { user_id });
                DBStatement select_statement = new DBStatement(sql_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                // user_id is bound between the two SQL parts. Applying upper to both sides makes
                // "ABC" match a stored "abc". The single string column is written into
                // into_values[0].
                PBSQL.Select(rt_this, select_statement, new IPBValue[] { user_id }, into_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_security = (PBString)into_values[0];

                // The search result replaces the empty result created earlier and is what the
                // method returns.
                ds_lookup = PBSystemFunctions.PBClone(of_address.of_start_search(a_addr_srch));
                // Pos returns 0 when "database" does not occur in the login message, for example
                // "ok" gives 0 and "database error" gives 1.
                ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
                if (ll_pos == 0)
                {
                    // This call on the application's transaction object runs only when that word
                    // is absent from the login message.
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
            return ds_lookup;
        }
    }
