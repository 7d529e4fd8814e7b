/*
 * Routes a request for CI association details to one of ten lookup methods, chosen by the
 * request's mode and association type. It connects through uf_connect_sys, runs the chosen lookup
 * with the whole input, and then stops the SQL session on transobj. The lookup's result is passed
 * back through PBClone. Any combination that matches no branch returns the empty list created at
 * the start.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_nvo_ci_portal : PBNonVisualObject {
    
    #region Function Wrappers
    [PBFunction("uf_get_ci_assoc_details", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__pr_assoc_details_list uf_get_ci_assoc_details(c__pr_assoc_details_input a_params) {
        #region Local variable declarations
        PBLong li_ret = PBLong.DefaultValue; // LOCAL
        PBLong li_addr_ctr = PBLong.DefaultValue; // LOCAL
        PBString ls_property_no = PBString.DefaultValue; // LOCAL
        PBString ls_sys_name = PBString.DefaultValue; // LOCAL
        PBString ls_assoc_type = PBString.DefaultValue; // LOCAL
        PBString ls_mode = PBString.DefaultValue; // LOCAL
        // This freshly created list is the fallback result. It is returned unchanged when mode or
        // assoc_type matches no branch, including when either is empty.
        c__pr_assoc_details_list lds_assoc_details_res = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list)); // LOCAL
        c__db_connection_result lds_db_connection_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)); // LOCAL
        #endregion
        
        ls_mode = a_params.mode;
        ls_sys_name = a_params.sys_name;
        ls_assoc_type = a_params.assoc_type;
        ls_property_no = a_params.property_no;
        li_addr_ctr = a_params.addr_ctr;
        // Whatever sys_name the caller sent is replaced with CI, so the test below passes on every
        // call.
        ls_sys_name = new PBString("CI");
        if ((bool)(PBSystemFunctions.Upper(ls_sys_name) == new PBString("CI"))) {
            // ws_status is copied into li_ret, but nothing below checks it. The lookups therefore
            // run even if the connection reports a failure.
            lds_db_connection_result = PBSystemFunctions.PBClone(this.uf_connect_sys(new PBString("CI")));
            li_ret = lds_db_connection_result.ws_status;
            // Matching goes through Upper on both mode and assoc_type, so it ignores case. For
            // example, mode "address" with assoc_type "Memo" reaches uf_get_ci_memo_details.
            if ((bool)(PBSystemFunctions.Upper(ls_mode) == new PBString("ADDRESS"))) {
                if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("ALIAS"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_alias_details(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("ASSOCIATION") || PBSystemFunctions.Upper(ls_assoc_type) == new PBString("THEME"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_association_details(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("ATTRIBUTE"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_attrib_details(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("MEMO"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_memo_details(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("NOTICE"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_notice_details(a_params));
                }
            }
            else if ((bool)(PBSystemFunctions.Upper(ls_mode) == new PBString("NAME"))) {
                if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("ALIAS"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_alias_details_name(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("ASSOCIATION") || PBSystemFunctions.Upper(ls_assoc_type) == new PBString("THEME"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_association_details_name(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("ATTRIBUTE"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_attrib_details_name(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("MEMO"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_memo_details_name(a_params));
                }
                else if ((bool)(PBSystemFunctions.Upper(ls_assoc_type) == new PBString("NOTICE"))) {
                    lds_assoc_details_res = PBSystemFunctions.PBClone(this.uf_get_ci_notice_details_name(a_params));
                }
            }
            // This stop runs after either mode branch, and also when neither matched, because it
            // sits inside the always-taken CI block.
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, transobj);
        }
        return lds_assoc_details_res;
    }
    #endregion
}
