/*
 * Saves a new community directory listing sent in from a portal and, when asked, raises a
 * directory request for it. The single method copies the input structure into locals, replaces
 * nulls with defaults, and inserts one master row into sr_cd_raw_det under a newly generated GUID,
 * with auto-commit turned off. Only if that insert succeeds does it go on. It then looks up
 * display descriptions for four codes, adds child rows for languages, additional contacts,
 * categories and their keywords, and optionally builds a text request and records its id. Last, it
 * links the listing to the portal user, and each of these groups is committed or rolled back on
 * its own. The GUID is also kept in the instance field istr_cd_guid, which the request-id update
 * uses as its key.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_community_directory : Sybase.PowerBuilder.PBNonVisualObject
{

    #region Methods

    #region Public, Overrides, Global

    /// <summary>
    /// Returns a c__ws_result whose ws_message holds the new request id as text only when mode is
    /// SUBMIT and the request call yields a positive id. In every other path, including a failed
    /// master insert, the reply goes back as created, with ws_message never assigned here.
    /// portal_user is written to both sr_cd_raw_det.portal_id and sr_portal_link, and name_id is
    /// passed only to uo_create_com_request. mode is compared after Upper, so "submit" and "Submit"
    /// both trigger the request.
    /// </summary>
    public virtual c__ws_result uo_new_com_directory (c__com_directory_input a_input, Sybase.PowerBuilder.PBString portal_user, Sybase.PowerBuilder.PBLong name_id, Sybase.PowerBuilder.PBString mode)
    {
        // li_loop indexes the language, contact and category arrays in turn; li_swap indexes
        // keywords inside one category and is later reused to hold the request id returned by
        // uo_create_com_request.
        Sybase.PowerBuilder.PBLong li_loop = new Sybase.PowerBuilder.PBLong();
        Sybase.PowerBuilder.PBLong li_swap = new Sybase.PowerBuilder.PBLong();
        Sybase.PowerBuilder.PBLong li_swapped = new Sybase.PowerBuilder.PBLong();
        // Each scalar field of a_input is copied into its own local, and the null defaults below
        // are applied to these locals, which then feed the master insert and the request text.
        Sybase.PowerBuilder.PBString ls_org_name = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_ser_name = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_org_type = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_aud_type = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_listdesc = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_hrsofop = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_locaddr = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_loc = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_pos_ind = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_pos_addr = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_meet_ind = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_meet_add = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_web = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_facebook = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_twitter = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_cname = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_cpos = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_email = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_phone = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_mobile = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_fax = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_servarea = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_free_ind = new Sybase.PowerBuilder.PBString();
        // Two-place decimal for the service amount; it falls back to zero when the input amount is
        // null.
        Sybase.PowerBuilder.PBDecimal ldc_servamt = new Sybase.PowerBuilder.PBDecimal(0.0M, 2);
        Sybase.PowerBuilder.PBString ls_servcost = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_refdesc = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_eligdesc = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_waitind = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_volind = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_wheelchairind = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_pubtransind = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_affiliate = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_agmdesc = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_moreinfo = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_comment = new Sybase.PowerBuilder.PBString();
        // ls_temparray2 receives the language codes that are written to sr_cd_language; categories
        // and their keywords are written from lst_categories instead.
        Sybase.PowerBuilder.PBUnboundedStringArray ls_temparray = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray ls_temparray2 = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray ls_temparray3 = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // ls_cd_guid is the key of the new listing and is reused as the cd_ldet_guid foreign key
        // of every child row, while ls_contact_guid holds the fresh primary key for each child
        // row, whether language, contact, category or keyword.
        Sybase.PowerBuilder.PBString ls_cd_guid = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_contact_guid = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_involvement = new Sybase.PowerBuilder.PBString();
        // ls_cname2 is a scratch value reused in turn as the language code, the additional
        // contact's name, the category code and the keyword code. The other locals ending in 2
        // carry one additional contact's fields, except that ls_private_ind2 and ls_active_ind2
        // first carry the master row's status values.
        Sybase.PowerBuilder.PBString ls_cname2 = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_cpos2 = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_email2 = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_phone2 = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_mobile2 = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_fax2 = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_private_ind2 = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_active_ind2 = new Sybase.PowerBuilder.PBString();
        // Display texts looked up after the master insert; the request message uses them in place
        // of the raw codes for organisation type, audience, locality and service area.
        Sybase.PowerBuilder.PBString ls_org_type_desc = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_aud_type_desc = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_loc_name = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_servarea_name = new Sybase.PowerBuilder.PBString();
        Sybase.PowerBuilder.PBString ls_request_text = new Sybase.PowerBuilder.PBString();
        // Structures copied from the input: one entry per additional contact, and one entry per
        // category together with its keyword codes.
        Sybase.PowerBuilder.PBUnboundedArray lst_additional_contacts = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__com_directory_contacts));
        Sybase.PowerBuilder.PBUnboundedArray lst_categories = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__com_directory_catkey_dets));
        // lstr_reply is the value returned; lstr_request receives a clone of the result of
        // uo_create_com_request so its ws_message can be read as the request id.
        c__ws_result lstr_reply = (c__ws_result)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__ws_result lstr_request = (c__ws_result)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

        // First get the directory input
        ls_cd_guid = a_input.com_dir_guid;

        // The incoming com_dir_guid copied just above is replaced by a new GUID before any insert,
        // so it never reaches the database from this method.
        ls_org_name = a_input.organisation_name;
        ls_ser_name = a_input.service_name;
        ls_aud_type = a_input.audience_type;
        ls_org_type = a_input.organise_type;
        ls_listdesc = a_input.list_desc;
        ls_hrsofop = a_input.hrs_of_op;
        ls_locaddr = a_input.loc_addr_txt;
        ls_loc = a_input.locality_code;
        ls_pos_ind = a_input.po_addr_ind;
        ls_pos_addr = a_input.po_addr_txt;
        ls_meet_ind = a_input.meet_addr_ind;
        ls_meet_add = a_input.meet_addr_txt;
        ls_web = a_input.website_txt;
        ls_facebook = a_input.facebook_txt;
        ls_twitter = a_input.twitter_txt;
        ls_cname = a_input.contact_name;
        ls_cpos = a_input.position_txt;
        ls_email = a_input.email_addr;
        ls_phone = a_input.phone_no;
        ls_mobile = a_input.mobile_no;
        ls_fax = a_input.fax_no;
        ls_servarea = a_input.service_area;
        ls_free_ind = a_input.free_ind;
        ldc_servamt.AssignFrom(a_input.service_amt);
        ls_servcost = a_input.service_cost;
        ls_refdesc = a_input.referral_desc;
        ls_eligdesc = a_input.eligibility_desc;
        ls_waitind = a_input.waiting_list_ind;
        ls_volind = a_input.volunteer_op_ind;
        ls_wheelchairind = a_input.wchair_acc_ind;
        ls_pubtransind = a_input.pub_trans_acc_ind;
        ls_affiliate = a_input.affiliate_txt;
        ls_agmdesc = a_input.agm_desc;
        ls_moreinfo = a_input.more_info_desc;
        ls_comment = a_input.comment_txt;
        ls_temparray.AssignFrom(a_input.category);
        ls_temparray2.AssignFrom(a_input.language);
        lst_additional_contacts.AssignFrom(a_input.additional_contacts);
        // cd_status and finalised_ind are read from the input, but both are replaced further down
        // by fixed values before the master insert.
        ls_active_ind2 = a_input.cd_status;
        ls_private_ind2 = a_input.finalised_ind;
        ls_temparray3.AssignFrom(a_input.keywords);
        ls_involvement = a_input.involvement;
        lst_categories.AssignFrom(a_input.cat_key_dets);

        // IF we have a null postal indicator then just set it
        if (PBSystemFunctions.IsNull(ls_pos_ind) | ls_pos_ind == "")
        {
            // A null or empty postal indicator becomes N, so the stored po_addr_ind is never
            // blank; a non-empty value such as Y passes through unchanged.
            ls_pos_ind = "N";
        }

        // IF we have a null free indicator then just set it
        if (PBSystemFunctions.IsNull(ls_free_ind) | ls_free_ind == "")
        {
            // The same rule applies to the free-service indicator: null or "" becomes N, and this
            // value appears after "Free Service:" in the request text.
            ls_free_ind = "N";
        }

        // check for nulls in section
        if (PBSystemFunctions.IsNull(ls_org_name))
        {
            // Each null text field is turned into "". In PowerBuilder, concatenating a null string
            // gives null, so one missing field left null would make the whole SUBMIT request text
            // null.
            ls_org_name = "";
        }

        if (PBSystemFunctions.IsNull(ls_ser_name))
        {
            ls_ser_name = "";
        }

        if (PBSystemFunctions.IsNull(ls_org_type))
        {
            ls_org_type = "";
        }

        if (PBSystemFunctions.IsNull(ls_aud_type))
        {
            ls_aud_type = "";
        }

        if (PBSystemFunctions.IsNull(ls_listdesc))
        {
            ls_listdesc = "";
        }

        if (PBSystemFunctions.IsNull(ls_hrsofop))
        {
            ls_hrsofop = "";
        }

        if (PBSystemFunctions.IsNull(ls_locaddr))
        {
            ls_locaddr = "";
        }

        if (PBSystemFunctions.IsNull(ls_loc))
        {
            ls_loc = "";
        }

        if (PBSystemFunctions.IsNull(ls_pos_ind))
        {
            ls_pos_ind = "";
        }

        if (PBSystemFunctions.IsNull(ls_pos_addr))
        {
            ls_pos_addr = "";
        }

        if (PBSystemFunctions.IsNull(ls_meet_ind))
        {
            ls_meet_ind = "";
        }

        if (PBSystemFunctions.IsNull(ls_meet_add))
        {
            ls_meet_add = "";
        }

        if (PBSystemFunctions.IsNull(ls_web))
        {
            ls_web = "";
        }

        if (PBSystemFunctions.IsNull(ls_facebook))
        {
            ls_facebook = "";
        }

        if (PBSystemFunctions.IsNull(ls_twitter))
        {
            ls_twitter = "";
        }

        if (PBSystemFunctions.IsNull(ls_cname))
        {
            ls_cname = "";
        }

        if (PBSystemFunctions.IsNull(ls_cpos))
        {
            ls_cpos = "";
        }

        if (PBSystemFunctions.IsNull(ls_email))
        {
            ls_email = "";
        }

        if (PBSystemFunctions.IsNull(ls_phone))
        {
            ls_phone = "";
        }

        if (PBSystemFunctions.IsNull(ls_mobile))
        {
            ls_mobile = "";
        }

        if (PBSystemFunctions.IsNull(ls_servarea))
        {
            ls_servarea = "";
        }

        if (PBSystemFunctions.IsNull(ls_free_ind))
        {
            ls_free_ind = "";
        }

        if (PBSystemFunctions.IsNull(ldc_servamt))
        {
            // A null service amount is stored as 0 and shows as zero in the request text.
            ldc_servamt.AssignFrom(new Sybase.PowerBuilder.PBDecimal(0));
        }

        if (PBSystemFunctions.IsNull(ls_servcost))
        {
            ls_servcost = "";
        }

        if (PBSystemFunctions.IsNull(ls_refdesc))
        {
            ls_refdesc = "";
        }

        if (PBSystemFunctions.IsNull(ls_eligdesc))
        {
            ls_eligdesc = "";
        }

        if (PBSystemFunctions.IsNull(ls_waitind))
        {
            ls_waitind = "";
        }

        if (PBSystemFunctions.IsNull(ls_volind))
        {
            ls_volind = "";
        }

        if (PBSystemFunctions.IsNull(ls_wheelchairind))
        {
            ls_wheelchairind = "";
        }

        if (PBSystemFunctions.IsNull(ls_pubtransind))
        {
            ls_pubtransind = "";
        }

        if (PBSystemFunctions.IsNull(ls_affiliate))
        {
            ls_affiliate = "";
        }

        if (PBSystemFunctions.IsNull(ls_agmdesc))
        {
            ls_agmdesc = "";
        }

        if (PBSystemFunctions.IsNull(ls_moreinfo))
        {
            ls_moreinfo = "";
        }

        if (PBSystemFunctions.IsNull(ls_comment))
        {
            ls_comment = "";
        }

        if (PBSystemFunctions.IsNull(ls_involvement))
        {
            // involvement is stored in the last column of the master row and is shown under
            // Involvement/Role in the request text.
            ls_involvement = "";
        }

        // Every new listing starts with status NEW and finalised indicator N whatever the input
        // carried; the status moves to INPROGRESS only after a SUBMIT request returns a positive
        // id.
        ls_active_ind2 = new Sybase.PowerBuilder.PBString("NEW");
        ls_private_ind2 = new Sybase.PowerBuilder.PBString("N");

        // A new GUID is generated on each call, so calling twice with the same input creates two
        // separate listings.
        ls_cd_guid = c__f_get_guid.f_get_guid();
        // Keeping the GUID in istr_cd_guid lets the later request-id update key on it. Auto-commit
        // is then switched off on the shared transaction object, so each insert below stays
        // pending until the explicit Commit or Rollback that closes its group.
        istr_cd_guid = ls_cd_guid; // we need to reference it in various function calls w/o the normal param
        // passing
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);

        // Now we try to insert the data into the sr_cd_raw_det table.
        Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]
            {
                "insert into sr_cd_raw_det (cd_ldet_guid,   organise_name,   service_name,   organise_type,   audience_type,   list_desc,   hrs_of_op,   loc_addr_txt,   loc_loc_code,   po_addr_ind,   po_addr_txt,   meet_addr_ind,   meet_addr_txt,   cd_status,   finalised_ind,   website_txt,   facebook_txt,   twitter_txt,   portal_id,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no,   service_area,   free_ind,   service_amt,   service_cost_desc,   referral_desc,   eligibility_desc,   waiting_list_ind,   volunteer_op_ind,   wchair_acc_ind,   pub_tran_acc_ind,   affiliate_txt,   agm_desc,   more_info_desc,   comment_txt,   involvement)   values (",
                ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
                ")"
            }, new Sybase.PowerBuilder.IPBValue[]
        {
            ls_cd_guid,
            ls_org_name,
            ls_ser_name,
            ls_org_type,
            ls_aud_type,
            ls_listdesc,
            ls_hrsofop,
            ls_locaddr,
            ls_loc,
            ls_pos_ind,
            ls_pos_addr,
            ls_meet_ind,
            ls_meet_add,
            ls_active_ind2,
            ls_private_ind2,
            ls_web,
            ls_facebook,
            ls_twitter,
            portal_user,
            ls_cname,
            ls_cpos,
            ls_email,
            ls_phone,
            ls_mobile,
            ls_fax,
            ls_servarea,
            ls_free_ind,
            ldc_servamt,
            ls_servcost,
            ls_refdesc,
            ls_eligdesc,
            ls_waitind,
            ls_volind,
            ls_wheelchairind,
            ls_pubtransind,
            ls_affiliate,
            ls_agmdesc,
            ls_moreinfo,
            ls_comment,
            ls_involvement
        }), new Sybase.PowerBuilder.IPBValue[]
        {
            ls_cd_guid,
            ls_org_name,
            ls_ser_name,
            ls_org_type,
            ls_aud_type,
            ls_listdesc,
            ls_hrsofop,
            ls_locaddr,
            ls_loc,
            ls_pos_ind,
            ls_pos_addr,
            ls_meet_ind,
            ls_meet_add,
            ls_active_ind2,
            ls_private_ind2,
            ls_web,
            ls_facebook,
            ls_twitter,
            portal_user,
            ls_cname,
            ls_cpos,
            ls_email,
            ls_phone,
            ls_mobile,
            ls_fax,
            ls_servarea,
            ls_free_ind,
            ldc_servamt,
            ls_servcost,
            ls_refdesc,
            ls_eligdesc,
            ls_waitind,
            ls_volind,
            ls_wheelchairind,
            ls_pubtransind,
            ls_affiliate,
            ls_agmdesc,
            ls_moreinfo,
            ls_comment,
            ls_involvement
        }, c__traveller.GetCurrentApplication().sqlca);

        // The master insert maps forty values by position to forty columns, with literal fragments
        // between them; adding a column means adding a fragment and a value at the same place in
        // both value arrays. If SQLCode is non-zero, the else branch rolls back and nothing else
        // runs: no lookups, child rows, request or portal link.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
        {
            // Committing here makes the master row permanent on its own, so later rollbacks for
            // child groups, the request update or the portal link cannot undo it.
            Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);


            // Now we look up the descriptions for the codes so that we can send
            // the directory request
            Sybase.PowerBuilder.IPBValue[] lcoll_outputvars;
            // Each lookup passes a one-element output array and reads the value back from it. A
            // null result is turned into "". The first two lookups read code_desc from
            // sr_common_codes, filtered by the listing's code and a fixed code_type literal.
            lcoll_outputvars = new Sybase.PowerBuilder.IPBValue[1];
            lcoll_outputvars[0] = ls_org_type_desc;
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(
                new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", " and code_type = '57' "},
                    new Sybase.PowerBuilder.IPBValue[]
                    {
                        ls_org_type
                    }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
                    {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }), new Sybase.PowerBuilder.IPBValue[]
            {
                ls_org_type
            }, lcoll_outputvars, new Sybase.PowerBuilder.PBDataType[]
            {
                Sybase.PowerBuilder.PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_org_type_desc = (Sybase.PowerBuilder.PBString) lcoll_outputvars[0];
            if (PBSystemFunctions.IsNull(ls_org_type_desc))
            {
                ls_org_type_desc = "";
            }

            lcoll_outputvars = new Sybase.PowerBuilder.IPBValue[1];
            lcoll_outputvars[0] = ls_aud_type_desc;
            // The same lookup with the other code_type literal resolves the audience code.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(
                new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", " and code_type = '56' "},
                    new Sybase.PowerBuilder.IPBValue[]
                    {
                        ls_aud_type
                    }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
                    {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }), new Sybase.PowerBuilder.IPBValue[]
            {
                ls_aud_type
            }, lcoll_outputvars, new Sybase.PowerBuilder.PBDataType[]
            {
                Sybase.PowerBuilder.PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_aud_type_desc = (Sybase.PowerBuilder.PBString) lcoll_outputvars[0];
            if (PBSystemFunctions.IsNull(ls_aud_type_desc))
            {
                ls_aud_type_desc = "";
            }

            lcoll_outputvars = new Sybase.PowerBuilder.IPBValue[1];
            lcoll_outputvars[0] = ls_loc_name;
            // The locality code is resolved to locality_name through sr_locality.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(
                new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select locality_name     from sr_locality    where locality_code = ", " "},
                    new Sybase.PowerBuilder.IPBValue[]
                    {
                        ls_loc
                    }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
                    {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }), new Sybase.PowerBuilder.IPBValue[]
            {
                ls_loc
            }, lcoll_outputvars, new Sybase.PowerBuilder.PBDataType[]
            {
                Sybase.PowerBuilder.PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_loc_name = (Sybase.PowerBuilder.PBString) lcoll_outputvars[0];
            if (PBSystemFunctions.IsNull(ls_loc_name))
            {
                ls_loc_name = "";
            }

            lcoll_outputvars = new Sybase.PowerBuilder.IPBValue[1];
            lcoll_outputvars[0] = ls_servarea_name;
            // The service area is looked up in the same sr_locality table, so it is treated as a
            // locality code just like loc_loc_code.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(
                new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select locality_name     from sr_locality    where locality_code = ", " "},
                    new Sybase.PowerBuilder.IPBValue[]
                    {
                        ls_servarea
                    }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]
                    {
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    }), new Sybase.PowerBuilder.IPBValue[]
            {
                ls_servarea
            }, lcoll_outputvars, new Sybase.PowerBuilder.PBDataType[]
            {
                Sybase.PowerBuilder.PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_servarea_name = (Sybase.PowerBuilder.PBString) lcoll_outputvars[0];
            if (PBSystemFunctions.IsNull(ls_servarea_name))
            {
                // These four descriptions are used only in the SUBMIT text; the stored rows keep
                // the raw codes.
                ls_servarea_name = "";
            }

            // This is also where we need to insert that data into the other tables which relate competely to
            // sr_cd_raw_det

            // First the sr_cd_language table
            if (PBSystemFunctions.UpperBound(ls_temparray2) > 0)
            {
                // Language rows: each non-empty entry of the language array gets its own row with
                // a new GUID, linked to the listing by cd_ldet_guid. Example: the entries {"A",
                // "", "B"} give two rows, because the empty middle entry is skipped.
                ls_contact_guid = "";
                // PowerBuilder arrays are 1-based, so the loop runs from 1 up to UpperBound
                // inclusive; the surrounding check skips the whole group when the array is empty.
                for (li_loop = 1; li_loop <= PBSystemFunctions.UpperBound(ls_temparray2); li_loop += 1)
                {
                    ls_contact_guid = c__f_get_guid.f_get_guid();
                    ls_cname2 = (Sybase.PowerBuilder.PBString) (ls_temparray2[li_loop]);
                    if (!(PBSystemFunctions.IsNull(ls_cname2) | ls_cname2 == ""))
                    {
                        Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]
                            {
                                "insert into sr_cd_language (cd_lang_guid,cd_ldet_guid,language_code)   values (", ",",
                                ",", ")"
                            }, new Sybase.PowerBuilder.IPBValue[]
                            {
                                ls_contact_guid,
                                ls_cd_guid,
                                ls_cname2
                            }), new Sybase.PowerBuilder.IPBValue[]
                        {
                            ls_contact_guid,
                            ls_cd_guid,
                            ls_cname2
                        }, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                // One commit or rollback covers the whole language group. It is chosen from
                // SQLCode as it stands after the loop, that is, from the last statement the loop
                // executed.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                {
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            } // we have languages to store

            // Now the sr_cd_contacts table
            if (PBSystemFunctions.UpperBound(lst_additional_contacts) > 0)
            {
                // Contact rows: unlike languages, every contact entry is inserted, with no check
                // for an empty name.
                for (li_loop = 1; li_loop <= PBSystemFunctions.UpperBound(lst_additional_contacts); li_loop += 1)
                {
                    ls_cname2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).contact_name;
                    ls_cpos2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).position_txt;
                    ls_email2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).email_addr;
                    ls_phone2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).phone_no;
                    ls_mobile2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).mobile_no;
                    ls_fax2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).fax_no;
                    // These two locals held the master row's NEW and N values. From here on they
                    // are overwritten for each contact, which does not affect the master row,
                    // since it is already inserted and committed.
                    ls_private_ind2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).private_ind;
                    ls_active_ind2 = ((c__com_directory_contacts)lst_additional_contacts[li_loop]).active_ind;
                    // A missing private indicator defaults to N and a missing active indicator to
                    // Y. So a contact sent with both blank is stored with private_ind N and
                    // active_ind Y.
                    if (PBSystemFunctions.IsNull(ls_private_ind2) | ls_private_ind2 == "")
                    {
                        ls_private_ind2 = "N";
                    }
                    if (PBSystemFunctions.IsNull(ls_active_ind2) | ls_active_ind2 == "")
                    {
                        ls_active_ind2 = "Y";
                    }
                    // Each contact gets its own new key, while cd_ldet_guid ties it to the
                    // listing.
                    ls_contact_guid = c__f_get_guid.f_get_guid();
                    Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]
                        {
                            "insert into sr_cd_contacts (cd_cont_guid,   cd_ldet_guid,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no,   private_ind,   active_ind)   values (", ",   ",
                            ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"
                        }, new Sybase.PowerBuilder.IPBValue[]
                        {
                            ls_contact_guid,
                            ls_cd_guid,
                            ls_cname2,
                            ls_cpos2,
                            ls_email2,
                            ls_phone2,
                            ls_mobile2,
                            ls_fax2,
                            ls_private_ind2,
                            ls_active_ind2
                        }), new Sybase.PowerBuilder.IPBValue[]
                    {
                        ls_contact_guid,
                        ls_cd_guid,
                        ls_cname2,
                        ls_cpos2,
                        ls_email2,
                        ls_phone2,
                        ls_mobile2,
                        ls_fax2,
                        ls_private_ind2,
                        ls_active_ind2
                    }, c__traveller.GetCurrentApplication().sqlca);
                } // end of loop to insert contacts

                // As with languages, this group's commit or rollback follows SQLCode after the
                // last insert of the loop.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                {
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            } // we have additional contacts to store

            // Now the sr_cd_category and sr_cd_kword_det
            if (PBSystemFunctions.UpperBound(lst_categories) > 0)
            {
                // Category rows: each category is committed on its own, and its keywords are
                // written only after its own category insert succeeds.
                for (li_loop = 1; li_loop <= PBSystemFunctions.UpperBound(lst_categories); li_loop += 1)
                {
                    ls_cname2 = ((c__com_directory_catkey_dets)lst_categories[li_loop]).category_code;
                    // A null or empty category code skips both the category row and all of that
                    // category's keywords.
                    if (!(PBSystemFunctions.IsNull(ls_cname2) | ls_cname2 == ""))
                    {
                        ls_contact_guid = c__f_get_guid.f_get_guid();
                        Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]
                            {
                                "insert into sr_cd_category (cd_cat_guid,cd_ldet_guid,category_code)   values (", ",",
                                ",", ")"
                            }, new Sybase.PowerBuilder.IPBValue[]
                            {
                                ls_contact_guid,
                                ls_cd_guid,
                                ls_cname2
                            }), new Sybase.PowerBuilder.IPBValue[]
                        {
                            ls_contact_guid,
                            ls_cd_guid,
                            ls_cname2
                        }, c__traveller.GetCurrentApplication().sqlca);

                        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                        {
                            // The category row is committed before its keywords are inserted, so a
                            // later keyword rollback leaves the category in place.
                            Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

                            // Now we add the keywords associated with the given category to the sr_cd_kword_det table
                            if (PBSystemFunctions.UpperBound(((c__com_directory_catkey_dets)lst_categories[lst_categories.Extend((int) li_loop)]).keyword_code) > 0)
                            {
                                // Keyword rows go into sr_cd_kword_det and are linked to the
                                // listing, not to the category row. cdkword_guid receives the
                                // keyword code as given. Example: a category with keywords {K1,
                                // "", K2} adds two rows, both carrying this listing's
                                // cd_ldet_guid.
                                for (li_swap = 1; li_swap <= PBSystemFunctions.UpperBound(((c__com_directory_catkey_dets)lst_categories[lst_categories.Extend((int) li_loop)]).keyword_code); li_swap += 1)
                                {
                                    ls_cname2 = (Sybase.PowerBuilder.PBString) (((c__com_directory_catkey_dets)lst_categories[li_loop]).keyword_code[li_swap]);
                                    // Empty or null keyword codes are skipped, as with languages.
                                    if (!(PBSystemFunctions.IsNull(ls_cname2) | ls_cname2 == ""))
                                    {
                                        ls_contact_guid = c__f_get_guid.f_get_guid();
                                        Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]
                                            {
                                                "insert into sr_cd_kword_det (sr_cd_kw_guid,cd_ldet_guid,cdkword_guid)   values (", ",",
                                                ",", ")"
                                            }, new Sybase.PowerBuilder.IPBValue[]
                                            {
                                                ls_contact_guid,
                                                ls_cd_guid,
                                                ls_cname2
                                            }), new Sybase.PowerBuilder.IPBValue[]
                                        {
                                            ls_contact_guid,
                                            ls_cd_guid,
                                            ls_cname2
                                        }, c__traveller.GetCurrentApplication().sqlca);
                                    }
                                } // end for

                                // Commit or rollback for one category's keywords, again decided by
                                // SQLCode after the inner loop.
                                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                                {
                                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                                else
                                {
                                    Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                }
                            } // we have keyword to store  
                        }
                        else
                        {
                            // A failed category insert is rolled back and its keywords are
                            // skipped; the loop then continues with the next category.
                            Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    } // if we had a valid category to add
                } // end of for loop
            } // we have categories to store

            // IF we are called to submit then send a request to the directory service
            // First we construct the message to send
            if (PBSystemFunctions.Upper(mode) == "SUBMIT")
            {
                // The request text for SUBMIT has one "Label: value" pair per line, joined by
                // CRLF. It uses the looked-up descriptions for organisation type, audience,
                // locality and service area, and the raw values elsewhere. The service amount is
                // converted with String().
                ls_request_text = new Sybase.PowerBuilder.PBString("Organisation Name: ") + ls_org_name + new Sybase.PowerBuilder.PBString("\r\nService Name: ") + ls_ser_name + new Sybase.PowerBuilder.PBString("\r\nOrganisation Type: ") + ls_org_type_desc + new Sybase.PowerBuilder.PBString("\r\nProvide Service For: ") + ls_aud_type_desc + new Sybase.PowerBuilder.PBString("\r\nListing Description: ") + ls_listdesc + new Sybase.PowerBuilder.PBString("\r\nHrs of Operation: ") + ls_hrsofop + new Sybase.PowerBuilder.PBString("\r\nLocation Address: ") + ls_locaddr + new Sybase.PowerBuilder.PBString("\r\nLocationLocality: ") + ls_loc_name + new Sybase.PowerBuilder.PBString("\r\nPostal Address: ") + ls_pos_addr + new Sybase.PowerBuilder.PBString("\r\nMeeting Venue: ") + ls_meet_add + new Sybase.PowerBuilder.PBString("\r\nWebsite: ") + ls_web + new Sybase.PowerBuilder.PBString("\r\nFacebook: ") + ls_facebook + new Sybase.PowerBuilder.PBString("\r\nTwitter: ") + ls_twitter + new Sybase.PowerBuilder.PBString("\r\nContact Name: ") + ls_cname + new Sybase.PowerBuilder.PBString("\r\nContact Position: ") + ls_cpos + new Sybase.PowerBuilder.PBString("\r\nEmail: ") + ls_email + new Sybase.PowerBuilder.PBString("\r\nTelephone: ") + ls_phone + new Sybase.PowerBuilder.PBString("\r\nMobile: ") + ls_mobile + new Sybase.PowerBuilder.PBString("\r\nService Area: ") + ls_servarea_name + new Sybase.PowerBuilder.PBString("\r\nInvolvement/Role: ") + ls_involvement + new Sybase.PowerBuilder.PBString("\r\nFree Service: ") + ls_free_ind + new Sybase.PowerBuilder.PBString("\r\nService Cost: ") + PBSystemFunctions.String(ldc_servamt) + new Sybase.PowerBuilder.PBString("\r\nService Cost Description: ") + ls_servcost + new Sybase.PowerBuilder.PBString("\r\nReferral: ") + ls_refdesc + new Sybase.PowerBuilder.PBString("\r\nEligibility: ") + ls_eligdesc + new Sybase.PowerBuilder.PBString("\r\nWaiting List: ") + ls_waitind + new Sybase.PowerBuilder.PBString("\r\nVolunteer Opportunity: ") + ls_volind + new Sybase.PowerBuilder.PBString("\r\nWheelchair Access: ") + ls_wheelchairind + new Sybase.PowerBuilder.PBString("\r\nPublic Transport Access: ") + ls_pubtransind + new Sybase.PowerBuilder.PBString("\r\nAffiliate: ") + ls_affiliate + new Sybase.PowerBuilder.PBString("\r\nAnnual General Meeting: ") + ls_agmdesc + new Sybase.PowerBuilder.PBString("\r\nMore Information: ") + ls_moreinfo + new Sybase.PowerBuilder.PBString("\r\nComment: ") + ls_comment;
                // The built text goes to uo_create_com_request together with name_id, and the
                // result is cloned into lstr_request. Its ws_message is then converted with Long
                // into li_swap. Only a value above zero counts as a request id; anything else
                // leaves the listing at status NEW and the reply message unset.
                lstr_request = PBSystemFunctions.PBClone(uo_create_com_request(name_id, ls_request_text));

                // We now check the request id of the directory request
                li_swap = PBSystemFunctions.Long(lstr_request.ws_message);
                if (li_swap > 0)
                {
                    // The id is echoed to the caller as text. Then the sr_cd_raw_det row keyed by
                    // istr_cd_guid, which equals ls_cd_guid, is updated: request_id is set and
                    // cd_status moves from NEW to INPROGRESS.
                    lstr_reply.ws_message = PBSystemFunctions.String(li_swap);

                    // Then we need to update the directory data to reflect the fact that a request has been sent
                    Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]
                        {
                            "update sr_cd_raw_det    set request_id = ", ",   cd_status = 'INPROGRESS'    where cd_ldet_guid = ",
                            " "
                        }, new Sybase.PowerBuilder.IPBValue[]
                        {
                            li_swap,
                            istr_cd_guid
                        }), new Sybase.PowerBuilder.IPBValue[]
                    {
                        li_swap,
                        istr_cd_guid
                    }, c__traveller.GetCurrentApplication().sqlca);
                    // The status update has its own commit or rollback. A rollback here keeps the
                    // listing at NEW while the reply still carries the request id.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                    {
                        Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                    else
                    {
                        Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                } // we have a valid request id
            }
            // Now we do the sr_portal_link table
            Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[]
                {
                    "insert into sr_portal_link (plink_guid,portal_id,service_name,link_key,active_ind)   values (newid (),", ",'COMMUNITY',", ",'Y')"
                }, new Sybase.PowerBuilder.IPBValue[]
                {
                    portal_user,
                    ls_cd_guid
                }), new Sybase.PowerBuilder.IPBValue[]
            {
                portal_user,
                ls_cd_guid
            }, c__traveller.GetCurrentApplication().sqlca);
            // The portal link row is inserted whatever the mode and whatever happened to the
            // request. The database's newid() makes its key, service_name is the fixed text
            // COMMUNITY, link_key is the listing GUID and active_ind is Y. Its result decides only
            // this final commit or rollback.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
            {
                Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        else
        {
            // Reached only when the master insert failed; the rollback leaves no rows from this
            // call.
            Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // Callers get the reply in all paths, so an unset or non-positive ws_message is the only
        // sign that no request id was obtained. The outcome of the individual inserts is not
        // carried in the reply.
        return lstr_reply;
    }

    #endregion


    #endregion
}
