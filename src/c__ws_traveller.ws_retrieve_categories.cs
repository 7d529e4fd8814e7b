/*
 * Exposes two login-guarded web-service calls on c__ws_traveller, plus the create and destroy
 * events and the constructor. ws_retrieve_categories checks credentials through f_check_login,
 * then reads category rows through a cursor on the application's shared sqlca transaction. Each
 * row is turned into a c__category_det whose field options are decoded from positional flag
 * strings and a pipe-separated name list, and a copy is appended to a c__category_list.
 * ws_get_kbase_details_v5 checks credentials through f_portal_login, takes its result from
 * f_rs_kbase_det_v5, and may then stop the shared transaction depending on the login message. Both
 * calls report failure through ws_status and ws_message on the object they return.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject {

    /// <summary>
    /// Returns the category list for a user: on a failed login only the login's status and message
    /// are filled in, otherwise every qualifying row becomes one entry. user_id and password go
    /// only to the login check, timestamp is bound into the query, and app_id is not read here.
    /// </summary>
    [PBFunction("ws_retrieve_categories", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__category_list ws_retrieve_categories(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString app_id, Sybase.PowerBuilder.PBDateTime timestamp) {
        PBLong counter = PBLong.DefaultValue;
        PBLong v_cnt = PBLong.DefaultValue;
        PBLong idx = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBLong v_eof = PBLong.DefaultValue;
        PBString a_category_id = PBString.DefaultValue;
        PBString a_category_txt = PBString.DefaultValue;
        PBString a_active_ind = PBString.DefaultValue;
        PBString a_category_desc = PBString.DefaultValue;
        PBString a_category_url = PBString.DefaultValue;
        PBString v_mand_fields = PBString.DefaultValue;
        PBString v_display_fields = PBString.DefaultValue;
        PBString v_default_field_names = PBString.DefaultValue;
        PBString v_msg_str = PBString.DefaultValue;
        PBString a_bypass_alloc = PBString.DefaultValue;
        PBString a_show_inlist = PBString.DefaultValue;
        PBString v_field_name = PBString.DefaultValue;
        PBString v_rest_of = PBString.DefaultValue;
        PBBoolean valid_login = PBBoolean.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // These session-created instances are the starting objects: c_login is replaced by the
        // clone at 37, while cat_list and cat_det are filled in below.
        c__login_result c_login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__category_list cat_list = (c__category_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__category_list));
        c__category_det cat_det = (c__category_det)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__category_det));
        DBCursor DECLARE_c1 = null;
        // Of the cloned login result only validated, ws_status and ws_message are read, and they
        // decide between the two branches below.
        c_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = c_login.validated;
        v_cnt = c_login.ws_status;
        v_msg_str = c_login.ws_message;
        bool temp0;
        // On a failed login the cursor is never declared or opened, so the returned list carries
        // only the login's status and message.
        if (((bool)(validated == new PBBoolean(false)))) {
            cat_list.ws_message = v_msg_str;
            cat_list.ws_status = v_cnt;
        } else {
            // The timestamp argument is bound between the two SQL fragments, so only rows with
            // timestamp at or after it are read. Rows whose order_no is null sort as 999, so
            // order_no values 2, null and 5 come back as 2, 5, null.
            DECLARE_c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"   select category_id,category_txt,active_ind,category_desc,web_url,mandatory_fields,display_fields,default_field_names,bypass_alloc,show_inlist    from sr_look_category    where timestamp >= ", " and (show_inlist is null or show_inlist = '' or show_inlist = 'Y')   order by isnull (order_no,999)asc "}, new IPBValue[]{timestamp}, c__traveller.GetCurrentApplication().sqlca);
            if ((DECLARE_c1 == null)) {
                DECLARE_c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"   select category_id,category_txt,active_ind,category_desc,web_url,mandatory_fields,display_fields,default_field_names,bypass_alloc,show_inlist    from sr_look_category    where timestamp >= ", " and (show_inlist is null or show_inlist = '' or show_inlist = 'Y')   order by isnull (order_no,999)asc "}, new IPBValue[]{timestamp}, c__traveller.GetCurrentApplication().sqlca);
            }
            // The cursor runs on the application-wide sqlca, so it must be closed at 224 once the
            // loop ends.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_c1);
            // v_eof starts at its default of 0, and only a fetch whose SQLCode is non-zero sets it
            // to 1.
            while ((v_eof == new PBLong(0))) {
                // Fetch writes each column into the matching slot of this array, and the slots are
                // then read back into the locals. The order of variables must match the select
                // list.
                IPBValue[] fetch_vars = new IPBValue[]{a_category_id, a_category_txt, a_active_ind, a_category_desc, a_category_url, v_mand_fields, v_display_fields, v_default_field_names, a_bypass_alloc, a_show_inlist};
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, fetch_vars);
                a_category_id = (PBString)fetch_vars[0];
                a_category_txt = (PBString)fetch_vars[1];
                a_active_ind = (PBString)fetch_vars[2];
                a_category_desc = (PBString)fetch_vars[3];
                a_category_url = (PBString)fetch_vars[4];
                v_mand_fields = (PBString)fetch_vars[5];
                v_display_fields = (PBString)fetch_vars[6];
                v_default_field_names = (PBString)fetch_vars[7];
                a_bypass_alloc = (PBString)fetch_vars[8];
                a_show_inlist = (PBString)fetch_vars[9];
                // In PowerBuilder SQLCode 100 means no more rows and -1 means an error. Either
                // value ends the loop without adding an entry for that fetch.
                temp0 = ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
                if (temp0) {
                    v_eof = new PBInt(1);
                } else {
                    valid_login = new PBBoolean(true);
                    temp0 = ((bool)(valid_login == new PBBoolean(true)));
                    if (temp0) {
                        // counter counts the rows added so far and is passed to Extend, whose
                        // return value selects the slot that receives the copy at 220.
                        counter = counter + new PBInt(1);
                        cat_det.category_id = a_category_id;
                        cat_det.active_ind = a_active_ind;
                        // A null or empty bypass_alloc becomes "N" and a null or empty show_inlist
                        // becomes "Y" before they are copied into cat_det.
                        temp0 = ((bool)((PBSystemFunctions.IsNull(a_bypass_alloc) | (a_bypass_alloc == new PBString("")))));
                        if (temp0) {
                            a_bypass_alloc = new PBString("N");
                        }
                        temp0 = ((bool)((PBSystemFunctions.IsNull(a_show_inlist) | (a_show_inlist == new PBString("")))));
                        if (temp0) {
                            a_show_inlist = new PBString("Y");
                        }
                        cat_det.category = a_category_txt;
                        cat_det.category_desc = a_category_desc;
                        cat_det.category_url = a_category_url;
                        cat_det.bypass = a_bypass_alloc;
                        cat_det.show_ind = a_show_inlist;
                        // When the row has no mandatory-field flags, this 25-character default is
                        // used. The loop at 99 reads it one character per position.
                        temp0 = ((bool)((PBSystemFunctions.IsNull(v_mand_fields) | (v_mand_fields == new PBString("")))));
                        if (temp0) {
                            v_mand_fields = new PBString("YNNNNNYYYNNNNNNNNNNNNNYNN");
                        }
                        // The display default is made only of "Y", so every show flag set by the
                        // loop at 160 becomes "Y".
                        temp0 = ((bool)((PBSystemFunctions.IsNull(v_display_fields) | (v_display_fields == new PBString("")))));
                        if (temp0) {
                            v_display_fields = new PBString("YYYYYYYYYYYYYYYY");
                        }
                        // The default holds three pipe-separated names, which the token loop at
                        // 203 assigns in order.
                        temp0 = ((bool)((PBSystemFunctions.IsNull(v_default_field_names) | (v_default_field_names == new PBString("")))));
                        if (temp0) {
                            v_default_field_names = new PBString("Describe your Request/Concern|Customer Details|Address of Issue");
                        }
                        // Mid reads one character per position. When the stored string is shorter
                        // than 25, the missing positions give an empty string and fall back to
                        // "N", so "YN" makes positions 3 to 25 not mandatory.
                        idx = new PBInt(1);
                        while ((idx <= new PBInt(25))) {
                            v_field_name = PBSystemFunctions.Mid(v_mand_fields, idx, new PBInt(1));
                            temp0 = ((bool)((PBSystemFunctions.IsNull(v_field_name) | (v_field_name == new PBString("")))));
                            if (temp0) {
                                v_field_name = new PBString("N");
                            }
                            // Each position maps to one mandatory flag. With the default string,
                            // position 1 is "Y", so mand_description becomes "Y", and position 2
                            // is "N", so mand_attach becomes "N".
                            i = idx;
                            if ((i == new PBInt(1))) {
                                cat_det.category_field_opt.mand_description = v_field_name;
                            } else if ((i == new PBInt(2))) {
                                cat_det.category_field_opt.mand_attach = v_field_name;
                            } else if ((i == new PBInt(3))) {
                                cat_det.category_field_opt.mand_loc_unit_no = v_field_name;
                            } else if ((i == new PBInt(4))) {
                                cat_det.category_field_opt.mand_loc_street_no = v_field_name;
                            } else if ((i == new PBInt(5))) {
                                cat_det.category_field_opt.mand_loc_street_name = v_field_name;
                            } else if ((i == new PBInt(6))) {
                                cat_det.category_field_opt.mand_loc_type_name = v_field_name;
                            } else if ((i == new PBInt(7))) {
                                cat_det.category_field_opt.mand_loc_suburb = v_field_name;
                            } else if ((i == new PBInt(8))) {
                                cat_det.category_field_opt.mand_loc_postcode = v_field_name;
                            } else if ((i == new PBInt(9))) {
                                cat_det.category_field_opt.mand_loc_additional_desc = v_field_name;
                            } else if ((i == new PBInt(10))) {
                                cat_det.category_field_opt.mand_cust_unit_no = v_field_name;
                            } else if ((i == new PBInt(11))) {
                                cat_det.category_field_opt.mand_cust_street_no = v_field_name;
                            } else if ((i == new PBInt(12))) {
                                cat_det.category_field_opt.mand_cust_street_name = v_field_name;
                            } else if ((i == new PBInt(13))) {
                                cat_det.category_field_opt.mand_cust_type_name = v_field_name;
                            } else if ((i == new PBInt(14))) {
                                cat_det.category_field_opt.mand_cust_suburb = v_field_name;
                            } else if ((i == new PBInt(15))) {
                                cat_det.category_field_opt.mand_cust_postcode = v_field_name;
                            } else if ((i == new PBInt(16))) {
                                cat_det.category_field_opt.mand_cust_additional_desc = v_field_name;
                            } else if ((i == new PBInt(17))) {
                                cat_det.category_field_opt.mand_cust_title = v_field_name;
                            } else if ((i == new PBInt(18))) {
                                cat_det.category_field_opt.mand_cust_surname = v_field_name;
                            } else if ((i == new PBInt(19))) {
                                cat_det.category_field_opt.mand_cust_givenname = v_field_name;
                            } else if ((i == new PBInt(20))) {
                                cat_det.category_field_opt.mand_phone_no = v_field_name;
                            } else if ((i == new PBInt(21))) {
                                cat_det.category_field_opt.mand_work_no = v_field_name;
                            } else if ((i == new PBInt(22))) {
                                cat_det.category_field_opt.mand_mobile_no = v_field_name;
                            } else if ((i == new PBInt(23))) {
                                cat_det.category_field_opt.mand_contact_no = v_field_name;
                            } else if ((i == new PBInt(24))) {
                                cat_det.category_field_opt.mand_email_address = v_field_name;
                            } else if ((i == new PBInt(25))) {
                                cat_det.category_field_opt.mand_company = v_field_name;
                            }
                            idx = idx + new PBInt(1);
                        }
                        // Display flags work the same way over 16 positions, but a missing
                        // character falls back to "Y" rather than "N". A stored "NN" hides the
                        // attachment and description items and shows the other fourteen.
                        idx = new PBInt(1);
                        while ((idx <= new PBInt(16))) {
                            v_field_name = PBSystemFunctions.Mid(v_display_fields, idx, new PBInt(1));
                            temp0 = ((bool)((PBSystemFunctions.IsNull(v_field_name) | (v_field_name == new PBString("")))));
                            if (temp0) {
                                v_field_name = new PBString("Y");
                            }
                            i = idx;
                            if ((i == new PBInt(1))) {
                                cat_det.category_field_opt.show_attachment = v_field_name;
                            } else if ((i == new PBInt(2))) {
                                cat_det.category_field_opt.show_description = v_field_name;
                            } else if ((i == new PBInt(3))) {
                                cat_det.category_field_opt.show_cust_address = v_field_name;
                            } else if ((i == new PBInt(4))) {
                                cat_det.category_field_opt.show_cust_name = v_field_name;
                            } else if ((i == new PBInt(5))) {
                                cat_det.category_field_opt.show_loc_address = v_field_name;
                            } else if ((i == new PBInt(6))) {
                                cat_det.category_field_opt.show_cust_addr_desc = v_field_name;
                            } else if ((i == new PBInt(7))) {
                                cat_det.category_field_opt.show_loc_addr_desc = v_field_name;
                            } else if ((i == new PBInt(8))) {
                                cat_det.category_field_opt.show_cust_title = v_field_name;
                            } else if ((i == new PBInt(9))) {
                                cat_det.category_field_opt.show_cust_given = v_field_name;
                            } else if ((i == new PBInt(10))) {
                                cat_det.category_field_opt.show_cust_surname = v_field_name;
                            } else if ((i == new PBInt(11))) {
                                cat_det.category_field_opt.show_cust_phone = v_field_name;
                            } else if ((i == new PBInt(12))) {
                                cat_det.category_field_opt.show_cust_work = v_field_name;
                            } else if ((i == new PBInt(13))) {
                                cat_det.category_field_opt.show_cust_mobile = v_field_name;
                            } else if ((i == new PBInt(14))) {
                                cat_det.category_field_opt.show_cust_email = v_field_name;
                            } else if ((i == new PBInt(15))) {
                                cat_det.category_field_opt.show_cust_company = v_field_name;
                            } else if ((i == new PBInt(16))) {
                                cat_det.category_field_opt.show_cust_notify = v_field_name;
                            }
                            idx = idx + new PBInt(1);
                        }
                        // idx counts the non-empty tokens. The first three go to the description,
                        // customer address heading and location address heading names, and later
                        // tokens change nothing. The loop stops only when f_get_token has reduced
                        // v_rest_of, passed by reference, to an empty string. The default list
                        // gives "Describe your Request/Concern", "Customer Details" and "Address
                        // of Issue".
                        idx = new PBInt(0);
                        v_rest_of = v_default_field_names;
                        do {
                            v_field_name = c__f_get_token.f_get_token(ref v_rest_of, new PBString("|"));
                            temp0 = ((bool)(v_field_name != new PBString("")));
                            if (temp0) {
                                idx = idx + new PBInt(1);
                            }
                            if ((idx == new PBInt(1))) {
                                cat_det.category_field_opt.description_fld_name = v_field_name;
                            } else if ((idx == new PBInt(2))) {
                                cat_det.category_field_opt.cust_addr_head_name = v_field_name;
                            } else if ((idx == new PBInt(3))) {
                                cat_det.category_field_opt.loc_addr_head_name = v_field_name;
                            }
                        } while ((v_rest_of != new PBString("")));

                        // cat_det is a single instance overwritten on every row. Storing a clone
                        // means later rows do not change entries already in the list.
                        cat_list.categories[cat_list.categories.Extend((int)counter)] = PBSystemFunctions.PBClone(cat_det);
                    }
                }
            }
            // After the cursor closes, the status is set to 11 and the message cleared, whether no
            // rows or many were read.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DECLARE_c1);
            cat_list.ws_status = new PBInt(11);
            cat_list.ws_message = new PBString("");
        }
        return cat_list;
    }

    /// <summary>
    /// Returns knowledge-base details after a portal login check. A failed login yields a result
    /// holding only the login's status and message. Otherwise the whole result comes from
    /// f_rs_kbase_det_v5 for the given input.
    /// </summary>
    [PBFunction("ws_get_kbase_details_v5", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__st_rs_kbase_det ws_get_kbase_details_v5(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, c__kbase_det_input kbase_det) {
        PBLong v_ws_status = PBLong.DefaultValue;
        PBLong pos_err = PBLong.DefaultValue;
        PBLong v_name_id = PBLong.DefaultValue;
        PBString v_ws_message = PBString.DefaultValue;
        PBString v_s_user_type = PBString.DefaultValue;
        PBString v_s_portal_id = PBString.DefaultValue;
        PBBoolean v_valid_login = PBBoolean.DefaultValue;
        c__st_rs_kbase_det kbase_list = (c__st_rs_kbase_det)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_kbase_det));
        c__portal_login portal_login = (c__portal_login)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        // The cloned portal login result supplies the validated flag, status and message used
        // below, along with the user type, portal id and name id copied into locals.
        portal_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        v_valid_login = portal_login.s_validated;
        v_ws_status = portal_login.ws_status;
        v_ws_message = portal_login.ws_message;
        v_s_user_type = portal_login.s_user_type;
        v_s_portal_id = portal_login.s_portal_id;
        v_name_id = (PBLong)(portal_login.s_name_id);
        bool temp0;
        // On success kbase_list is replaced entirely by the clone from f_rs_kbase_det_v5, so the
        // instance created at 240 is discarded.
        if (((bool)(v_valid_login == new PBBoolean(false)))) {
            kbase_list.ws_status = v_ws_status;
            kbase_list.ws_message = v_ws_message;
        } else {
            kbase_list = PBSystemFunctions.PBClone(c__f_rs_kbase_det_v5.f_rs_kbase_det_v5(kbase_det));
        }
        // The text searched is the login message, not the message of the returned details. Pos
        // returns 0 when "database" does not appear, and in that case PBSQL.Stop is called on the
        // shared sqlca whether or not the login succeeded. A message containing "database" skips
        // the call.
        pos_err = PBSystemFunctions.Pos(v_ws_message, new PBString("database"));
        temp0 = ((bool)(pos_err == new PBInt(0)));
        if (temp0) {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return kbase_list;
    }

    /// <summary>
    /// The base create runs first, so the constructor event fires on an object that the base class
    /// has already set up.
    /// </summary>
    [PBEvent("create")]
    public override void create() {
        base.create();
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("constructor"));
    }

    /// <summary>
    /// The destructor event fires before the base destroy runs, while the instance is still intact.
    /// </summary>
    [PBEvent("destroy")]
    public override void destroy() {
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("destructor"));
        base.destroy();
    }

    [PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "proptransobj", null, "ws_traveller", null, null, PBModifier.Public, "")]
    public Sybase.PowerBuilder.PBTransaction proptransobj = null;

    [PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_property_sys", null, "ws_traveller", null, null, PBModifier.Public, "")]
    public Sybase.PowerBuilder.PBString istr_property_sys = PBString.DefaultValue;

    [PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_part1", null, "ws_traveller", null, null, PBModifier.Public, "")]
    public Sybase.PowerBuilder.PBString istr_part1 = PBString.DefaultValue;

    [PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_part2", null, "ws_traveller", null, null, PBModifier.Public, "")]
    public Sybase.PowerBuilder.PBString istr_part2 = PBString.DefaultValue;

    /// <summary>
    /// _init runs when the object is constructed, before any of the web-service functions above can
    /// be called on it.
    /// </summary>
    public c__ws_traveller() {
        this._init();
    }
}
