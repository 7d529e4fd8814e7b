/*
 * Looks up providers whose names start with the instance search string and appends one formatted
 * result per provider to ist_search_list.search_dets. The first pass opens one of two cursors,
 * chosen by ib_provider_ind, and gathers matching provider numbers into a temporary array until
 * the fetch ends or il_limit is passed. The second pass selects each provider's detail row, skips
 * any that fail, and builds a space-joined text line. That line is cut to 100 characters,
 * base64-encoded and stored as a "Provider" result. Results are only appended, so earlier entries
 * in search_dets are kept.
 */
using System;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBNonVisualObject(Alias = "nvo_search", Target = "velsavik", Entry = "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public partial class c__nvo_search : PBNonVisualObject {

    /// <summary>
    /// The runtime handle of the current session, which is passed to every PBSQL open, fetch, close
    /// and select below.
    /// </summary>
    private static IntPtr CurrentRuntime {
        get { return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis; }
    }

    #region funcdefs
    /// <summary>
    /// Takes no arguments and returns nothing: input comes from istr_search_string, istr_provider,
    /// ib_provider_ind and il_limit, and output goes to ist_search_list.
    /// </summary>
    [PBFunction(Name = "of_get_prov_names", Modifier = PBModifier.Public, FunctionType = PBFunctionType.Function)]
    public virtual void of_get_prov_names() {
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong ll_upper_bd = PBLong.DefaultValue;
        PBLong al_sqlcode = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBString ls_result_type = PBString.DefaultValue;
        PBString ls_tmp_search_string = PBString.DefaultValue;
        PBUnboundedStringArray ler_tmp_list = new PBUnboundedStringArray();
        PBString ls_prov = PBString.DefaultValue;
        PBString ls_prov_no = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_addr1 = PBString.DefaultValue;
        PBString ls_addr2 = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_bh_tel = PBString.DefaultValue;
        PBString ls_ah_tel = PBString.DefaultValue;
        PBString ls_contact_nm = PBString.DefaultValue;
        PBString ls_contact_phone = PBString.DefaultValue;
        PBString ls_contact_mobile = PBString.DefaultValue;
        PBString ls_result = PBString.DefaultValue;
        c__search_details lr_results;
        // One search_details instance is created once and refilled on every pass of the second
        // loop.
        lr_results = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor c_get_provname = null;
        DBCursor c_get_provname_wild = null;
        ls_result_type = new PBString("Provider");
        // Builds a prefix pattern for LIKE, for example "  smi " becomes "SMI%".
        ls_tmp_search_string = (PBSystemFunctions.Upper(PBSystemFunctions.Trim(istr_search_string)) + new PBString("%"));
        // When the flag is true, the search is limited to the single provider number in
        // istr_provider and compares against the uppercased provider_name. The other branch
        // compares provider_name as stored.
        if ((bool)(ib_provider_ind == new PBBoolean(true))) {
            c_get_provname = new DBCursor("__DBVARPrefix_c8", new string[] {"   select distinct provider_no    from sr_providers    where provider_no = ", "    and Upper (provider_name)like ", " "}, new IPBValue[] {istr_provider, ls_tmp_search_string}, c__traveller.GetCurrentApplication().sqlca);
            if (c_get_provname == null) {
                c_get_provname = new DBCursor("__DBVARPrefix_c8", new string[] {"   select distinct provider_no    from sr_providers    where provider_no = ", "    and Upper (provider_name)like ", " "}, new IPBValue[] {istr_provider, ls_tmp_search_string}, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(CurrentRuntime, c_get_provname);
            ll_cnt = (PBLong)new PBInt(0);
            al_sqlcode = (PBLong)new PBInt(0);
            // The loop continues only while SQLCode is 0, so the end of the result set or a fetch
            // error stops it.
            while ((bool)(al_sqlcode == (PBLong)new PBInt(0))) {
                IPBValue[] lv_fetch = {ls_prov};
                PBSQL.Fetch(CurrentRuntime, c_get_provname, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lv_fetch);
                ls_prov = (PBString)lv_fetch[0];
                al_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(al_sqlcode == (PBLong)new PBInt(0))) {
                    ll_cnt = (ll_cnt + (PBLong)new PBInt(1));
                    // Passing il_limit forces the code to 1, which ends the loop after this pass.
                    // The row is still stored below, so for il_limit 50 the list holds 51 numbers.
                    if ((bool)(ll_cnt > il_limit)) {
                        al_sqlcode = (PBLong)new PBInt(1);
                    }
                    // The array is extended to ll_cnt and the number is stored at that 1-based
                    // position, so entries stay in fetch order.
                    ler_tmp_list[ler_tmp_list.Extend((int)ll_cnt)] = ls_prov;
                }
            }
            // Closes the cursor before the details are selected, so only one statement is active
            // on sqlca at a time.
            PBSQL.Close(CurrentRuntime, c_get_provname);
        } else {
            // Same collection loop as the other branch, but with no provider-number filter and no
            // Upper on provider_name.
            c_get_provname_wild = new DBCursor("__DBVARPrefix_c9", new string[] {"   select distinct provider_no    from sr_providers    where provider_name like ", " "}, new IPBValue[] {ls_tmp_search_string}, c__traveller.GetCurrentApplication().sqlca);
            if (c_get_provname_wild == null) {
                c_get_provname_wild = new DBCursor("__DBVARPrefix_c9", new string[] {"   select distinct provider_no    from sr_providers    where provider_name like ", " "}, new IPBValue[] {ls_tmp_search_string}, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(CurrentRuntime, c_get_provname_wild);
            ll_cnt = (PBLong)new PBInt(0);
            al_sqlcode = (PBLong)new PBInt(0);
            while ((bool)(al_sqlcode == (PBLong)new PBInt(0))) {
                IPBValue[] lv_fetch = {ls_prov};
                PBSQL.Fetch(CurrentRuntime, c_get_provname_wild, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lv_fetch);
                ls_prov = (PBString)lv_fetch[0];
                al_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(al_sqlcode == (PBLong)new PBInt(0))) {
                    ll_cnt = (ll_cnt + (PBLong)new PBInt(1));
                    if ((bool)(ll_cnt > il_limit)) {
                        al_sqlcode = (PBLong)new PBInt(1);
                    }
                    ler_tmp_list[ler_tmp_list.Extend((int)ll_cnt)] = ls_prov;
                }
            }
            PBSQL.Close(CurrentRuntime, c_get_provname_wild);
        }
        // Is zero when no rows were fetched, so the detail loop below never runs and nothing is
        // appended.
        ll_upper_bd = PBSystemFunctions.UpperBound((PBAny)ler_tmp_list);
        ll_cnt = (PBLong)new PBInt(0);
        while ((bool)(ll_cnt < ll_upper_bd)) {
            ll_cnt = (ll_cnt + (PBLong)new PBInt(1));
            ls_prov = (PBString)ler_tmp_list[ll_cnt];
            IPBValue[] lv_select = {ls_prov_no, ls_name, ls_addr1, ls_addr2, ls_postcode, ls_bh_tel, ls_ah_tel, ls_contact_nm, ls_contact_phone, ls_contact_mobile};
            // Singleton select of ten columns for one provider number, each bound to a string.
            PBSQL.Select(CurrentRuntime, new DBStatement(new DBStatement(new string[] {"select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     from sr_providers    where provider_no = ", " "}, new IPBValue[] {ls_prov}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {ls_prov}, lv_select, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_prov_no = (PBString)lv_select[0];
            ls_name = (PBString)lv_select[1];
            ls_addr1 = (PBString)lv_select[2];
            ls_addr2 = (PBString)lv_select[3];
            ls_postcode = (PBString)lv_select[4];
            ls_bh_tel = (PBString)lv_select[5];
            ls_ah_tel = (PBString)lv_select[6];
            ls_contact_nm = (PBString)lv_select[7];
            ls_contact_phone = (PBString)lv_select[8];
            ls_contact_mobile = (PBString)lv_select[9];
            al_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // A not-found or error code skips this provider, so no result is added for it.
            if ((bool)(al_sqlcode != (PBLong)new PBInt(0))) {
                continue;
            }
            // PowerBuilder concatenation with a null string yields null, so every column is
            // replaced by an empty string before being joined.
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_name)) {
                ls_name = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_addr1)) {
                ls_addr1 = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_addr2)) {
                ls_addr2 = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode)) {
                ls_postcode = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_bh_tel)) {
                ls_bh_tel = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ah_tel)) {
                ls_ah_tel = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_contact_nm)) {
                ls_contact_nm = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_contact_phone)) {
                ls_contact_phone = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_contact_mobile)) {
                ls_contact_mobile = new PBString("");
            }
            lr_results.key_id = ls_prov;
            lr_results.result_type = ls_result_type;
            ls_result = (ls_name + new PBString(" "));
            ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" ")) + ls_addr1);
            ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" ")) + ls_addr2);
            ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" ")) + ls_postcode);
            // The business-hours phone is used when present, otherwise the after-hours phone is
            // used, which may itself be empty.
            if ((bool)(ls_bh_tel != new PBString(""))) {
                ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" ")) + ls_bh_tel);
            } else {
                ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" ")) + ls_ah_tel);
            }
            // The contact part is added only when a contact name exists. It prefers the contact
            // phone and falls back to the mobile.
            if ((bool)(ls_contact_nm != new PBString(""))) {
                ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" Contact: ")) + ls_contact_nm);
                if ((bool)(ls_contact_phone != new PBString(""))) {
                    ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" ")) + ls_contact_phone);
                } else {
                    ls_result = PBSystemFunctions.Trim((PBString)(ls_result + (PBString)new PBString(" ")) + ls_contact_mobile);
                }
            }
            // ll_row is reused here to hold the text length.
            ll_row = PBSystemFunctions.Len(ls_result);
            if ((bool)(ll_row > (PBLong)new PBInt(100))) {
                // Keeps the first 100 characters, so a 130-character line loses its last 30.
                ls_result = PBSystemFunctions.Mid(ls_result, (PBLong)new PBInt(1), (PBLong)new PBInt(100));
            }
            // The stored description is the base64 form of the text, not the plain text.
            lr_results.description = c__f_encode_base64_string.f_encode_base64_string(ls_result);
            // Appends at UpperBound + 1. For example, with 3 existing entries the new result goes
            // into slot 4.
            ll_row = PBSystemFunctions.UpperBound((PBAny)ist_search_list.search_dets);
            ll_row = (ll_row + (PBLong)new PBInt(1));
            // The shared lr_results object is passed through PBClone before it is stored, because
            // it is overwritten on the next pass.
            ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)ll_row)] = PBSystemFunctions.PBClone(lr_results);
        }
    }
    #endregion

}
