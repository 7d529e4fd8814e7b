/*
 * Looks up counters for a property and gathers the data associated with it. uf_get_address_ctr
 * opens the CI connection through uf_connect_sys, then reads address_ctr for a numeric property
 * number and returns it. uf_get_assoc_list works in ADDRESS or NAME mode. It resolves a counter,
 * either passed in as prop_id or read by query (from CI for addresses, from MERIT for names), then
 * calls the uf_get_ci_* loaders and returns a clone of the instance field ist_assoc_list. Each
 * successful connection ends with PBSQL.Stop on the shared transobj.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

//Source file name: velsavik.pbl::u_nvo_ci_portal

public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
    #region u_nvo_ci_portal

    [PBFunctionAttribute("uf_get_address_ctr", PBModifier.None, PBFunctionType.Function)]
    public virtual PBLong uf_get_address_ctr(PBString property_no)
    {
        // Despite its name, this holds the connection status from uf_connect_sys, not an address
        // counter.
        PBLong li_address_ctr = PBLong.DefaultValue;
        PBLong ll_proid = PBLong.DefaultValue;
        PBLong ll_pno = PBLong.DefaultValue;
        c__db_connection_result ist_connection = (c__db_connection_result)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__db_connection_result)));
        ist_connection = PBSystemFunctions.PBClone(uf_connect_sys(new PBString("CI")));
        // A status of 0 means the connection can be used; any other value skips the query and
        // returns ll_proid still at its default.
        li_address_ctr = ist_connection.ws_status;
        if ((bool)(li_address_ctr == new PBInt(0)))
        {
            // Long converts the text, so "1234" becomes 1234 for the where clause.
            ll_pno = PBSystemFunctions.Long(property_no);
            // The select writes into this array rather than into ll_proid, which is why the value
            // is copied back out after the call.
            IPBValue[] _params1_db = new IPBValue[1] { ll_proid };
            
            // The SQL is split into two fragments with ll_pno bound between them, giving where
            // property_no = 1234 for the example above.
            DBStatement stmt = new DBStatement(new string[] { "select address_ctr " +
                                                              "    from nucaddress (NOLOCK) " +
                                                              "  where property_no = ", " " }, new IPBValue[] { ll_pno });
            stmt = new DBStatement(stmt, new DBOutputVarInfo[]{new DBOutputVarInfo( false )} );

            PBSQL.Select (PBSession.CurrentSession.rtthis, stmt, new IPBValue[1] { ll_pno }, _params1_db, new PBDataType[] {PBDataType.Long}, transobj);
            ll_proid = (PBLong)_params1_db[0];
            
            // A null result is turned into 0, so callers can test for 0 instead of null.
            if ((bool)PBSystemFunctions.IsNull(ll_proid))
            {
                ll_proid = new PBInt(0);
            }

            PBSQL.Stop(PBSession.CurrentSession.rtthis, transobj);
        }
        return ll_proid;
    }

    [PBFunctionAttribute("uf_get_assoc_list", PBModifier.None, PBFunctionType.Function)]
    public virtual c__assoc_sum_list uf_get_assoc_list(PBString property_no, PBLong prop_id, PBLong merit_id, PBString mode, PBString crmsys)
    {
        PBLong li_address_ctr = PBLong.DefaultValue;
        PBLong ll_proid = PBLong.DefaultValue;
        PBLong ll_pno = PBLong.DefaultValue;
        PBLong ll_name = PBLong.DefaultValue;
        // Starts as a fresh instance, and paths that neither fill it nor set an error (unknown
        // mode, failed connection) return it as created.
        c__assoc_sum_list lst_assoc_list = (c__assoc_sum_list)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__assoc_sum_list)));
        c__db_connection_result ist_connection = (c__db_connection_result)(PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__db_connection_result)));
        // Mode is compared after Upper, so "address" and "Address" both match.
        if ((bool)(PBSystemFunctions.Upper(mode) == new PBString("ADDRESS")))
        {
            // Both the null check and the empty check are evaluated, and either one sends the call
            // to the error branch with status -1.
            if ((bool)!(PBSystemFunctions.IsNull(property_no)|property_no == new PBString("")))
            {
                ist_connection = PBSystemFunctions.PBClone(uf_connect_sys(new PBString("CI")));
                li_address_ctr = ist_connection.ws_status;
                if ((bool)(li_address_ctr == new PBInt(0)))
                {
                    // A prop_id other than null or 0 is used directly as the address counter,
                    // which skips the query.
                    if ((bool)(PBSystemFunctions.IsNull(prop_id)|prop_id == new PBInt(0)))
                    {
                        ll_pno = PBSystemFunctions.Long(property_no);
                        IPBValue[] _params1_db = new IPBValue[1] { ll_proid };
                        
                        DBStatement stmt = new DBStatement(new string[] { "select address_ctr " +
                                                                          "    from nucaddress (NOLOCK) " +
                                                                          "  where property_no = ", " " }, new IPBValue[] { ll_pno });
                        stmt = new DBStatement(stmt, new DBOutputVarInfo[]{new DBOutputVarInfo( false )} );

                        PBSQL.Select (PBSession.CurrentSession.rtthis, stmt, new IPBValue[1] { ll_pno }, _params1_db, new PBDataType[] {PBDataType.Long}, transobj);
                        ll_proid = (PBLong)_params1_db[0];
                    }
                    else
                    {
                        ll_proid = prop_id;
                    }

                    // The loaders take property_no, and only the associations loader also gets the
                    // resolved counter. The list returned is the clone of ist_assoc_list taken
                    // after all of them run.
                    uf_get_ci_alias(property_no);
                    uf_get_ci_associations(property_no, ll_proid, new PBString("Y"));
                    uf_get_ci_attrib(property_no);
                    uf_get_ci_memo(property_no);
                    uf_get_ci_notice(PBSystemFunctions.Long(property_no));
                    uf_get_ci_theme(property_no);
                    lst_assoc_list = PBSystemFunctions.PBClone(ist_assoc_list);
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, transobj);
                }
            }
            else
            {
                lst_assoc_list.ws_message = new PBString("Please provide a property no");
                lst_assoc_list.ws_status = new PBInt(-1);
            }
        }
        else if ((bool)(PBSystemFunctions.Upper(mode) == new PBString("NAME")))
        {
            // A nonzero prop_id is taken as the name counter. Otherwise one is read from MERIT,
            // but only when crmsys is MERIT in any case and merit_id is positive.
            if ((bool)(PBSystemFunctions.IsNull(prop_id) | prop_id == new PBInt(0)))
            {
                if ((bool)( PBSystemFunctions.Upper(crmsys) == new PBString("MERIT")))
                {
                    if ((bool)(merit_id > new PBInt(0)))
                    {
                        ist_connection = PBSystemFunctions.PBClone(uf_connect_sys(new PBString("MERIT")));
                        li_address_ctr = ist_connection.ws_status;
                        if ((bool)(li_address_ctr == new PBInt(0)))
                        {
                            IPBValue[] _params2_db = new IPBValue[1] { ll_name };
                            
                            // Looks up name_ctr for merit_id; for example, merit_id 42 selects the
                            // name_ctr of name_id 42. The MERIT transaction is stopped before CI
                            // is opened below.
                            DBStatement stmt = new DBStatement(new string[] { "select name_ctr " +
                                                                              "    from sr_new_name " +
                                                                              "   where name_id = ", " " }, new IPBValue[] { merit_id });
                            stmt = new DBStatement(stmt, new DBOutputVarInfo[]{new DBOutputVarInfo( false )} );

                            PBSQL.Select (PBSession.CurrentSession.rtthis, stmt, new IPBValue[1] { merit_id }, _params2_db, new PBDataType[] {PBDataType.Long}, transobj);
                            ll_name = (PBLong)_params2_db[0];
                            PBSQL.Stop(PBSession.CurrentSession.rtthis, transobj);
                         }
                    }
                }
            }
            else
            {
                ll_name = prop_id;
            }

            // Only a positive counter reaches the CI loaders. An ll_name left at its default or
            // not positive returns status -1 with a message.
            if ((bool)(ll_name > new PBInt(0)))
            {
                ist_connection = PBSystemFunctions.PBClone(uf_connect_sys(new PBString("CI")));
                li_address_ctr = ist_connection.ws_status;
                if ((bool)(li_address_ctr == new PBInt(0)))
                {
                    uf_get_ci_alias_name(PBSystemFunctions.String(ll_name));
                    uf_get_ci_associations_name(ll_name, new PBString("Y"));
                    uf_get_ci_attrib_name(PBSystemFunctions.String(ll_name));
                    uf_get_ci_memo_name(PBSystemFunctions.String(ll_name));
                    uf_get_ci_notice_name(ll_name);
                    // This is the same theme loader as the address path, given the name counter as
                    // text.
                    uf_get_ci_theme(PBSystemFunctions.String(ll_name));
                    lst_assoc_list = PBSystemFunctions.PBClone(ist_assoc_list);
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, transobj);
                }
            }
            else
            {
                lst_assoc_list.ws_message = new PBString("No Property Name ID");
                lst_assoc_list.ws_status = new PBInt(-1);
                return lst_assoc_list;
            }
        }
        // Reached by ADDRESS mode, by successful NAME mode, and by any other mode, which returns
        // the list untouched.
        return lst_assoc_list;
    }
    #endregion
    }
