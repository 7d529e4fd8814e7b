/*
 * Builds the HTML body of a customer notification from a blob template, and checks whether a
 * string has a four-character bookmark shape. of_get_notify_template loads request details into an
 * instance-held datastore, looks up the email address for the given name through the application's
 * sqlca, and produces output only when an address is found. It then walks the template one
 * bookmark at a time, using f_rs_fill_template_bookmarks in a find mode and then a fill mode. Each
 * value is either the request id or the result of of_get_notify_bm_data. After that it swaps the
 * [crm_logo] and [confirmation_button] placeholders for HTML. The create and destroy events wrap
 * the base lifecycle with the constructor and destructor events.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("u_rs_nvo_dwsrv_output", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__u_rs_nvo_dwsrv_output : PBNonVisualObject
{
    /// <summary>
    /// Returns true only when a_bm is exactly four characters long, starts with A, B, C, S, R or F,
    /// and the last three characters pass IsNumber; for example "S042" gives true, while "D042"
    /// (bad prefix) and "S42" (length 3) give false.
    /// </summary>
    [PBFunctionAttribute("of_chk_if_udf_bm", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBBoolean of_chk_if_udf_bm(PBString a_bm)
    {
        // --- Local Variables ---
        PBLong bm_length = PBLong.DefaultValue;
        PBString bm_udf_name = PBString.DefaultValue;
        PBString bm_prefix = PBString.DefaultValue;
        // rc starts false, and every early exit returns it unchanged, so only the final numeric
        // check can set it true.
        PBBoolean rc = PBBoolean.DefaultValue;

        bm_udf_name = a_bm;
        rc = false;

        // 0118 - Length of Following Check Changed From 3 Digits to 4
        bm_length = PBSystemFunctions.Len(bm_udf_name);
        // The length test runs first, so the Mid calls below always work on a string exactly four
        // characters long.
        if (bm_length != 4)
        {
            return rc;
        }

        // Check Prefix (first character should be one of the following)
        bm_prefix = PBSystemFunctions.Mid(bm_udf_name, 1, 1);
        // The first character must be one of six exact letters; any other character fails the
        // check.
        if (!(bm_prefix == "A" || bm_prefix == "B" || bm_prefix == "C" || bm_prefix == "S" || bm_prefix == "R" || bm_prefix == "F"))
        {
            return rc;
        }

        // Check Suffix (last 3 characters should be a number)
        bm_prefix = PBSystemFunctions.Mid(bm_udf_name, 2, 3);
        // bm_prefix now holds characters 2 to 4; for "S042", Mid(…, 2, 3) gives "042", which
        // passes IsNumber, so the result becomes true.
        if (PBSystemFunctions.IsNumber(bm_prefix))
        {
            rc = true;
        }

        return rc;
    }

    /// <summary>
    /// Returns the filled template as a string, or an empty string when no email address is found
    /// for a_name_id. a_mode only chooses the confirmation button's label and link path.
    /// </summary>
    [PBFunctionAttribute("of_get_notify_template", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBString of_get_notify_template(PBLong a_req_id, PBLong a_name_id, PBBlob a_template, PBString a_mode)
    {
        // --- Local Variables ---
        PBLong lim_match = PBLong.DefaultValue;
        PBString ls_field = PBString.DefaultValue;
        // st_for_bm is the request passed to the fill routine, and st_for_notify receives a clone
        // of each reply, so the two never share one structure.
        var st_for_bm = PBObject.Create<c__st_bm_gf_bms>();
        var st_for_notify = PBObject.Create<c__st_bm_gf_bms>();
        PBLong req_id = PBLong.DefaultValue;
        PBLong name_id = PBLong.DefaultValue;
        PBString email_to = PBString.DefaultValue;
        PBLong lim_id = PBLong.DefaultValue;
        PBLong lim_pos = PBLong.DefaultValue;
        PBString template_note = PBString.DefaultValue;
        PBString note_val = PBString.DefaultValue;
        PBString ls_btn_text = PBString.DefaultValue;
        PBString ls_url = PBString.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBString ls_button = PBString.DefaultValue;
        PBString btn_end = PBString.DefaultValue;
        PBString data_value = PBString.DefaultValue;

        // Create Template from Blob
        //
        // Retrieve Request Details
        // 
        req_id = a_req_id;
        name_id = a_name_id;

        // A new datastore is created on every call and stored in the instance field, replacing any
        // earlier reference. SetTransObject must bind it to sqlca before Retrieve can fetch the
        // rows for req_id.
        this.i_ds_req_details = base.CreateInstance<PBDataStore>();
        this.i_ds_req_details.DataObject = "d_rs_req_details";
        this.i_ds_req_details.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

        this.i_ds_req_details.Retrieve(req_id);

        // 
        // Find Customers Email Address
        // 
        template_note = PBSystemFunctions.String(a_template);
        // The email lookup runs only for a positive name_id. Otherwise email_to keeps its initial
        // value, and the check below decides whether any output is built.
        if (name_id > 0)
        {
            // SELECT email_address FROM sr_new_name WHERE name_id = :name_id USING sqlca
            IPBValue[] email_into = new IPBValue[] { email_to };
            // The statement binds name_id as a host variable between two SQL fragments and
            // declares one string output column.
            DBStatement email_stmt = new DBStatement(new DBStatement(new string[] { "select email_address     from sr_new_name    where name_id = ", " " }, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, email_stmt, new IPBValue[] { name_id }, email_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            // PBSQL.Select writes into the email_into array, so the result must be copied back
            // into email_to.
            email_to = (PBString)email_into[0];
        }

        // A null or empty address skips all template work, and the method returns an empty string.
        if (!PBSystemFunctions.IsNull(email_to) && email_to != "")
        {
            if (template_note != "")
            {
                // A self-closing "<title/>" tag is replaced by a fixed title; 8 is the tag's
                // length. For example, "ab<title/>cd" gives lim_id 3, note_val "ab" and ls_button
                // "cd", producing "ab<title>Customer Notification</title> cd".
                lim_id = PBSystemFunctions.Pos(template_note, "<title/>");
                if (lim_id > 0)
                {
                    note_val = PBSystemFunctions.Mid(template_note, 1, lim_id - 1);
                    ls_button = PBSystemFunctions.Mid(template_note, lim_id + 8);
                    template_note = note_val + "<title>Customer Notification</title> " + ls_button;
                }

                // ls_field is seeded with the non-empty template so the loop body runs at least
                // once. The loop ends when a find call returns an empty bookmark name.
                ls_field = template_note;

                // lim_pos is the 1-based position from which the next bookmark search starts.
                lim_pos = 1;
                while (ls_field != "")
                {
                    data_value = "";

                    // In mode "G", the reply's s_name is taken as the next bookmark name and its
                    // s_position as where it was found. Quotes are stripped and spaces trimmed
                    // before the name is used.
                    st_for_bm.s_mode = "G";
                    st_for_bm.s_html = template_note;
                    st_for_bm.s_position = lim_pos;

                    st_for_notify = PBSystemFunctions.PBClone<c__st_bm_gf_bms>(c__f_rs_fill_template_bookmarks.f_rs_fill_template_bookmarks(st_for_bm));
                    ls_field = st_for_notify.s_name;
                    ls_field = PBSystemFunctions.Trim(c__f_global_replace.f_global_replace(ls_field, "\"", ""));
                    lim_match = st_for_notify.s_position;
                    // The next search starts past the matched name. For example, a match at 40 of
                    // "request_id" (10 characters) moves lim_pos to 50. The fill step below does
                    // not change lim_pos.
                    lim_pos = st_for_notify.s_position + PBSystemFunctions.Len(ls_field);
                    if (ls_field != "")
                    {
                        // The name "request_id" is filled directly from a_req_id. Every other name
                        // is resolved through of_get_notify_bm_data with 0 as its last argument.
                        if (ls_field == "request_id")
                        {
                            // Request Number 
                            data_value = PBSystemFunctions.String(a_req_id);
                        }
                        else
                        {
                            // Lookup Data Value
                            data_value = this.of_get_notify_bm_data(req_id, name_id, ls_field, 0);
                        }

                        // In mode "F", the routine gets the value, the current template, the match
                        // position and the field name. The template in its reply's s_name replaces
                        // template_note, so later searches run on the updated text.
                        st_for_bm.s_mode = "F";
                        st_for_bm.s_data = data_value;
                        st_for_bm.s_html = template_note;
                        st_for_bm.s_position = lim_match;
                        st_for_bm.s_field = ls_field;
                        st_for_notify = PBSystemFunctions.PBClone<c__st_bm_gf_bms>(c__f_rs_fill_template_bookmarks.f_rs_fill_template_bookmarks(st_for_bm));
                        // Replace bookmark with Value
                        template_note = st_for_notify.s_name;
                        lim_match = st_for_notify.s_position;
                    }
                } // while (ls_field != "")

            } // Template Error Checking

            // 
            // Replace [crm_logo] with the logo image link
            // 
            if (!PBSystemFunctions.IsNull(template_note) && template_note != "")
            {
                // f_global_replace replaces every occurrence; the Pos check only skips the call
                // when the placeholder is absent.
                li_pos = PBSystemFunctions.Pos(template_note, "[crm_logo]");
                if (li_pos > 0)
                {
                    template_note = c__f_global_replace.f_global_replace(template_note, "[crm_logo]", "<img src=\"http://203.0.113.7/crm/email_logo.jpg\">");
                }
            }

            // 
            // Replace [confirmation_button] with html button code
            // 
            if (!PBSystemFunctions.IsNull(template_note) && template_note != "")
            {
                li_pos = PBSystemFunctions.Pos(template_note, "[confirmation_button]");
                if (li_pos > 0)
                {
                    // a_mode is compared in upper case, so "register" also matches; any other
                    // value, including null, gets the reset label.
                    if (PBSystemFunctions.Upper(a_mode) == "REGISTER")
                    {
                        btn_end = "Confirm Account";
                    }
                    else
                    {
                        btn_end = "Reset Password";
                    }

                    // Get URL for Portal
                    ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "PortalURL", "");
                    if (ls_url != "" && !PBSystemFunctions.IsNull(ls_url))
                    {
                        if (PBSystemFunctions.Upper(a_mode) == "REGISTER")
                        {
                            ls_url += "account/register?email=" + System.Uri.EscapeDataString(email_to.ToString());
                        }
                        else
                        {
                            ls_url += "account/ResetPassword?email=" + System.Uri.EscapeDataString(email_to.ToString());
                        }

                        // The button is a one-cell table holding a styled link with ls_url and the
                        // chosen label.
                        ls_btn_text = "<table cellspacing=\"0\" cellpadding=\"0\"> " + "<tr> " + "<td align=\"center\" width=\"300\" height=\"40\" bgcolor=\"#000091\" style=\"-webkit-border-radius: 5px; -moz-border-radius: 5px; border-radius: 5px; color: #ffffff; display: block;\"> " + "<a href=\"" + ls_url + "\" style=\"font-size:16px; font-weight: bold; font-family: Helvetica, Arial, sans-serif; text-decoration: none; line-height:40px; width:100%; display:inline-block\"><span style=\"color: #FFFFFF\">" + btn_end + "</span></a> " + "</td> " + "</tr> " + "</table> ";
                    }

                    // The placeholder is replaced even when PortalURL is empty; in that case
                    // ls_btn_text keeps the value it was initialised with.
                    template_note = c__f_global_replace.f_global_replace(template_note, "[confirmation_button]", ls_btn_text);
                }
            }
        } // Email Address Found
        else
        {
            // Without an address, any template content is discarded, and callers receive an empty
            // string.
            template_note = "";
        }

        return template_note;
    }

    [PBEventAttribute("create")]
    public override void create()
    {
        // The base object is created before the constructor event fires, so handlers see an
        // initialised object.
        base.create();
        this.TriggerEvent("constructor");
    }

    [PBEventAttribute("destroy")]
    public override void destroy()
    {
        // The destructor event fires before base teardown, in the reverse order of create.
        this.TriggerEvent("destructor");
        base.destroy();
    }

    [PBVariableAttribute(VariableTypeKind.Instance, "i_ds_req_details", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBDataStore i_ds_req_details = null;

    [PBVariableAttribute(VariableTypeKind.Instance, "i_ds_addr_details", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBDataStore i_ds_addr_details = null;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_house_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_house_no = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_house_suffix", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_house_suffix = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_street", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_street = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_street_type", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_street_type = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_locality", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_locality = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_district", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_district = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_postcode", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_postcode = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_melway_map", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_melway_map = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_melway_ref", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_melway_ref = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_addr_desc", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_addr_desc = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_no = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_house_suffix", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_house_suffix = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_house_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_house_no = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_street", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_street = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_street_type", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_street_type = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_locality", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_locality = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_district", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_district = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_propno", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_propno = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_postcode", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_postcode = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_melway_map", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_melway_map = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_melway_ref", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_melway_ref = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_addr_desc", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_addr_desc = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_prop_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_prop_no = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_prop_sys", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_prop_sys = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_assess_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_assess_no = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_addr", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_addr = PBString.DefaultValue;

    [PBVariableAttribute(VariableTypeKind.Instance, "istr_loc_assess_no", null, "u_rs_nvo_dwsrv_output", null, null, PBModifier.Public, "")]
    public PBString istr_loc_assess_no = PBString.DefaultValue;

    public c__u_rs_nvo_dwsrv_output()
    {
        // _init runs as part of every construction, including the instance made by the PBAny
        // conversion below.
        _init();
    }

    public static explicit operator c__u_rs_nvo_dwsrv_output(PBAny v)
    {
        // An unbounded array is unpacked into a new instance, and null is returned when
        // FromUnboundedAnyArray does not report a positive result.
        if (v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray arr = (PBUnboundedAnyArray)v.Value;
            var current = new c__u_rs_nvo_dwsrv_output();
            if (current.FromUnboundedAnyArray(arr) > 0)
            {
                return current;
            }

            return null;
        }

        // Any other value is cast directly, so a value of an unrelated type raises an
        // InvalidCastException.
        return (c__u_rs_nvo_dwsrv_output)v.Value;
    }
}
