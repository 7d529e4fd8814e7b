/*
 * Looks up the trimmed search string as a telephone number and turns each match into a search
 * result. A cursor first collects the matching rel_no values, capped at il_limit. Each rel_no is
 * then resolved through sr_telephone_nos to a system_no, key_id and key_code, and system_no picks
 * which table or property-system helper supplies the name and description. Each result is built in
 * one reused lstr_detail and appended as a clone to ist_search_list.search_dets, after the rows
 * that list already holds. The small static helpers wrap PowerBuilder SQL calls, value arrays and
 * string cleanup, so the main method can read each query's outputs back by position.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject {
    /// <summary>
    /// Column types and fetch direction shared by the fetch and select calls below, so they are not
    /// looked up again on each call.
    /// </summary>
    private static readonly PBDataType idt_phone_long = PBDataType.Long;
    private static readonly PBDataType idt_phone_string = PBDataType.String;
    private static readonly DBFetchDirection ifd_phone_next = DBFetchDirection.Next;

    /// <summary>
    /// Fills ist_search_list.search_dets and returns nothing; callers read the list afterwards. A
    /// failed system lookup for a rel_no, a failed name lookup or an unrecognised property-system
    /// code ends the whole search early, and the rows appended so far stay in place.
    /// </summary>
    [PBFunctionAttribute("of_get_phone_nos", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_get_phone_nos() {
        PBLong ll_rc = PBLong.DefaultValue;
        PBLong ll_rel_no = PBLong.DefaultValue;
        PBLong ll_fetched_rel = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_total = PBLong.DefaultValue;
        PBUnboundedLongArray la_rel_nos = new PBUnboundedLongArray();
        // la_rel_nos is assigned to a PBArray variable, which is used for the indexed writes and
        // reads, while la_rel_nos itself is passed to Extend and UpperBound.
        PBArray la_rel_list = la_rel_nos;
        PBLong ll_key_id = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBString ls_full_name = PBString.DefaultValue;
        PBString ls_result_type = PBString.DefaultValue;
        PBString ls_terminate_ind = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_search = PBString.DefaultValue;
        PBString ls_system_no = PBString.DefaultValue;
        PBString ls_key_code = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        PBString ls_telephone = PBString.DefaultValue;
        PBString ls_work_phone = PBString.DefaultValue;
        PBString ls_mobile = PBString.DefaultValue;
        PBString ls_company = PBString.DefaultValue;
        PBString ls_provider_no = PBString.DefaultValue;
        PBString ls_provider_name = PBString.DefaultValue;
        PBString ls_address1 = PBString.DefaultValue;
        PBString ls_address2 = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_user_id = PBString.DefaultValue;
        PBString ls_bh_phone = PBString.DefaultValue;
        PBString ls_ah_phone = PBString.DefaultValue;
        PBString ls_contact_name = PBString.DefaultValue;
        PBString ls_contact_phone = PBString.DefaultValue;
        PBString ls_contact_mobile = PBString.DefaultValue;
        PBString ls_property_sys;
        // One detail object serves every result. Each branch sets key_id, result_type, result_code
        // and description before appending, and the append stores a clone, so later iterations do
        // not alter rows already added.
        c__search_details lstr_detail = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));

        ls_result_type = new PBString("Request");
        // Only leading and trailing spaces are removed; the value is then compared for equality
        // with telephone_no.
        ls_search = PBSystemFunctions.Trim(istr_search_string);

        // The two text fragments surround the single bound value, giving a select of rel_no where
        // telephone_no equals the search text.
        DBCursor lc_phones = new DBCursor(
            "__DBVARPrefix_c9",
            new string[] { "   select rel_no    from sr_telephone_nos    where telephone_no = ", " " },
            of_phone_values(ls_search),
            c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(of_phone_runtime(), lc_phones);

        // ll_count numbers the stored rel_no values from 1, and ll_rc stays 0 for as long as
        // fetching should go on.
        ll_count = of_phone_long(0);
        ll_rc = of_phone_long(0);
        while (ll_rc == of_phone_long(0)) {
            // ll_fetched_rel only fills the output slot; the fetched value is read back from
            // lv_fetch after the call.
            IPBValue[] lv_fetch = of_phone_values(ll_fetched_rel);
            DBOutputVarInfo[] lo_fetch_info = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
            PBSQL.Fetch(of_phone_runtime(), lc_phones, new DBStatement(lo_fetch_info, ifd_phone_next), new PBDataType[] { idt_phone_long }, lv_fetch);
            ll_fetched_rel = of_phone_read<PBLong>(lv_fetch, 0);
            // SQLCode is 0 for a fetched row. Any other value, such as 100 at the end of the
            // cursor or a negative error, ends the loop without storing anything.
            ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (ll_rc == of_phone_long(0)) {
                ll_count += of_phone_long(1);
                // Reaching il_limit forces ll_rc to 1, so the loop ends after this row is stored.
                // With il_limit 50, the 50th rel_no is kept and no 51st fetch is made.
                if (ll_count == il_limit) {
                    ll_rc = of_phone_long(1);
                }
                // The array is grown to ll_count entries before the write, and the second loop
                // reads the entries back by index 1 to ll_total.
                la_rel_list[la_rel_nos.Extend((int)ll_count)] = ll_fetched_rel;
            }
        }
        PBSQL.Close(of_phone_runtime(), lc_phones);

        // ll_total is the number of stored rel_no values, so with no matches the loop below does
        // not run. ll_row starts at the current upper bound of search_dets, so new results follow
        // the existing ones.
        ll_total = of_phone_upper(la_rel_nos);
        ll_count = of_phone_long(0);
        ll_row = of_phone_upper(ist_search_list.search_dets);
        while (ll_count < ll_total) {
            ll_count += of_phone_long(1);
            ll_rel_no = (PBLong)la_rel_list[ll_count];

            IPBValue[] lv_system = of_phone_values(ls_system_no, ll_key_id, ls_key_code);
            // Resolves the rel_no to its owning system. system_no picks the branch below, key_id
            // is the key for the numeric-keyed lookups and key_code the key for the text-keyed
            // ones.
            ll_rc = of_select_phone_row(
                c__traveller.GetCurrentApplication().sqlca,
                "select system_no,key_id,key_code     from sr_telephone_nos    where rel_no = ",
                " ",
                ll_rel_no,
                lv_system,
                new PBDataType[] { idt_phone_string, idt_phone_long, idt_phone_string });
            // The locals are refreshed from the output slots by position, in the column order of
            // the select.
            ls_system_no = of_phone_read<PBString>(lv_system, 0);
            ll_key_id = of_phone_read<PBLong>(lv_system, 1);
            ls_key_code = of_phone_read<PBString>(lv_system, 2);
            // A failure here returns from the whole method instead of skipping this rel_no, so
            // later matches are never processed.
            if (ll_rc != of_phone_long(0)) {
                return;
            }

            // System 1 is looked up in sr_new_name by key_id. Unlike the provider and officer
            // branches, a failed lookup here ends the whole search.
            if (ls_system_no == new PBString("1")) {
                ls_result_type = new PBString("Name");
                IPBValue[] lv_name = of_phone_values(ls_surname, ls_given_names, ls_title, ls_telephone, ls_work_phone, ls_mobile, ls_company);
                ll_rc = of_select_phone_row(
                    c__traveller.GetCurrentApplication().sqlca,
                    "select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = ",
                    " ",
                    ll_key_id,
                    lv_name,
                    of_phone_string_types(7));
                ls_surname = of_phone_read<PBString>(lv_name, 0);
                ls_given_names = of_phone_read<PBString>(lv_name, 1);
                ls_title = of_phone_read<PBString>(lv_name, 2);
                ls_telephone = of_phone_read<PBString>(lv_name, 3);
                ls_work_phone = of_phone_read<PBString>(lv_name, 4);
                ls_mobile = of_phone_read<PBString>(lv_name, 5);
                ls_company = of_phone_read<PBString>(lv_name, 6);
                if (ll_rc != of_phone_long(0)) {
                    return;
                }
                // Null columns become empty strings, because concatenating a null in PowerBuilder
                // yields null and would blank the whole description.
                ls_surname = of_phone_nvl(ls_surname);
                ls_given_names = of_phone_nvl(ls_given_names);
                ls_title = of_phone_nvl(ls_title);
                ls_telephone = of_phone_nvl(ls_telephone);
                ls_work_phone = of_phone_nvl(ls_work_phone);
                ls_mobile = of_phone_nvl(ls_mobile);
                ls_company = of_phone_nvl(ls_company);
                lstr_detail.key_id = PBSystemFunctions.String((PBAny)ll_key_id);
                lstr_detail.result_type = ls_result_type;
                lstr_detail.result_code = new PBString("name");
                // A non-empty company leads the description. Example: company "Acme", title "Dr",
                // given names "A" and surname "B" give "Acme Dr A B". With no title, Trim drops
                // only the leading space, giving "Acme A B".
                if (ls_company != new PBString("")) {
                    ls_description = ls_company + new PBString(" ");
                } else {
                    ls_description = new PBString("");
                }
                ls_full_name = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
                ls_description += ls_full_name;
                // of_phone_description cuts the text to 100 characters before encoding, so the
                // stored description is the encoded form, not the plain text.
                lstr_detail.description = of_phone_description(ls_description);
                of_phone_append(lstr_detail, ref ll_row);
            }

            // System 2 is keyed by key_code matched against provider_no, and a failed lookup skips
            // only this rel_no.
            if (ls_system_no == new PBString("2")) {
                ls_result_type = new PBString("Provider");
                IPBValue[] lv_provider = of_phone_values(ls_provider_no, ls_provider_name, ls_address1, ls_address2, ls_postcode, ls_bh_phone, ls_ah_phone, ls_contact_name, ls_contact_phone, ls_contact_mobile);
                ll_rc = of_select_phone_row(
                    c__traveller.GetCurrentApplication().sqlca,
                    "select provider_no,provider_name,address_line_1,address_line_2,postcode,bh_telephone,ah_telephone,   contact_name,contact_phone,contact_mobile     from sr_providers    where provider_no = ",
                    " ",
                    ls_key_code,
                    lv_provider,
                    of_phone_string_types(10));
                ls_provider_no = of_phone_read<PBString>(lv_provider, 0);
                ls_provider_name = of_phone_read<PBString>(lv_provider, 1);
                ls_address1 = of_phone_read<PBString>(lv_provider, 2);
                ls_address2 = of_phone_read<PBString>(lv_provider, 3);
                ls_postcode = of_phone_read<PBString>(lv_provider, 4);
                ls_bh_phone = of_phone_read<PBString>(lv_provider, 5);
                ls_ah_phone = of_phone_read<PBString>(lv_provider, 6);
                ls_contact_name = of_phone_read<PBString>(lv_provider, 7);
                ls_contact_phone = of_phone_read<PBString>(lv_provider, 8);
                ls_contact_mobile = of_phone_read<PBString>(lv_provider, 9);
                if (ll_rc != of_phone_long(0)) {
                    continue;
                }
                ls_provider_name = of_phone_nvl(ls_provider_name);
                ls_address1 = of_phone_nvl(ls_address1);
                ls_address2 = of_phone_nvl(ls_address2);
                ls_postcode = of_phone_nvl(ls_postcode);
                ls_bh_phone = of_phone_nvl(ls_bh_phone);
                ls_ah_phone = of_phone_nvl(ls_ah_phone);
                ls_contact_name = of_phone_nvl(ls_contact_name);
                ls_contact_phone = of_phone_nvl(ls_contact_phone);
                ls_contact_mobile = of_phone_nvl(ls_contact_mobile);
                lstr_detail.key_id = ls_key_code;
                lstr_detail.result_type = ls_result_type;
                lstr_detail.result_code = new PBString("provider");
                // Each step appends a space and the next part, then trims, so an empty part adds
                // nothing. Example: name "P", address lines "1 Road" and "", and postcode "3000"
                // give "P  1 Road" (two spaces, since the name already ends in one), then the same
                // string again, then "P  1 Road 3000".
                ls_description = ls_provider_name + new PBString(" ");
                ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_address1);
                ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_address2);
                ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_postcode);
                // ls_bh_phone is used when it is non-empty, otherwise ls_ah_phone, which may
                // itself be empty and then adds nothing after the trim.
                if (ls_bh_phone != new PBString("")) {
                    ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_bh_phone);
                } else {
                    ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_ah_phone);
                }
                // Contact details are added only when there is a contact name, and the contact
                // phone is preferred over the contact mobile.
                if (ls_contact_name != new PBString("")) {
                    ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" Contact: ") + ls_contact_name);
                    if (ls_contact_phone != new PBString("")) {
                        ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_contact_phone);
                    } else {
                        ls_description = PBSystemFunctions.Trim(ls_description + new PBString(" ") + ls_contact_mobile);
                    }
                }
                lstr_detail.description = of_phone_description(ls_description);
                of_phone_append(lstr_detail, ref ll_row);
            }

            // System 3 is keyed by key_code against responsible_code, and its description is given
            // names and surname with no title or company.
            if (ls_system_no == new PBString("3")) {
                ls_result_type = new PBString("Officer");
                IPBValue[] lv_officer = of_phone_values(ls_surname, ls_given_names, ls_telephone, ls_mobile, ls_terminate_ind, ls_user_id);
                // A missing officer skips only this rel_no and the loop goes on.
                ll_rc = of_select_phone_row(
                    c__traveller.GetCurrentApplication().sqlca,
                    "select surname,given_names,telephone,mobile_no,terminate_ind,user_id     from sr_responsible    where responsible_code = ",
                    " ",
                    ls_key_code,
                    lv_officer,
                    of_phone_string_types(6));
                ls_surname = of_phone_read<PBString>(lv_officer, 0);
                ls_given_names = of_phone_read<PBString>(lv_officer, 1);
                ls_telephone = of_phone_read<PBString>(lv_officer, 2);
                ls_mobile = of_phone_read<PBString>(lv_officer, 3);
                ls_terminate_ind = of_phone_read<PBString>(lv_officer, 4);
                ls_user_id = of_phone_read<PBString>(lv_officer, 5);
                if (ll_rc != of_phone_long(0)) {
                    continue;
                }
                ls_surname = of_phone_nvl(ls_surname);
                ls_given_names = of_phone_nvl(ls_given_names);
                ls_telephone = of_phone_nvl(ls_telephone);
                ls_mobile = of_phone_nvl(ls_mobile);
                lstr_detail.key_id = ls_key_code;
                lstr_detail.result_type = ls_result_type;
                lstr_detail.result_code = new PBString("officer");
                ls_description = new PBString("");
                ls_full_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                ls_description += ls_full_name;
                lstr_detail.description = of_phone_description(ls_description);
                of_phone_append(lstr_detail, ref ll_row);
            }

            // System 4 entries are handled only when il_prop_connect is 0, and istr_property_sys
            // chooses which external system supplies the name.
            if (ls_system_no == new PBString("4") & il_prop_connect == of_phone_long(0)) {
                ls_property_sys = istr_property_sys;
                if (ls_property_sys == new PBString("P")) {
                    ls_result_type = new PBString("Proclaim Name");
                    IPBValue[] lv_proclaim = of_phone_values(ls_surname, ls_given_names, ls_title, ls_telephone, ls_work_phone, ls_mobile, ls_company);
                    // This query runs on proptransobj rather than sqlca, keyed by key_id against
                    // name_ctr.
                    ll_rc = of_select_phone_row(
                        proptransobj,
                        "select name,given_names,title_desc,home_phone,work_phone,mobile_phone,name     from nucname    where name_ctr = ",
                        "    ",
                        ll_key_id,
                        lv_proclaim,
                        of_phone_string_types(7));
                    ls_surname = of_phone_read<PBString>(lv_proclaim, 0);
                    ls_given_names = of_phone_read<PBString>(lv_proclaim, 1);
                    ls_title = of_phone_read<PBString>(lv_proclaim, 2);
                    ls_telephone = of_phone_read<PBString>(lv_proclaim, 3);
                    ls_work_phone = of_phone_read<PBString>(lv_proclaim, 4);
                    ls_mobile = of_phone_read<PBString>(lv_proclaim, 5);
                    ls_company = of_phone_read<PBString>(lv_proclaim, 6);
                    ls_surname = of_phone_nvl(ls_surname);
                    ls_given_names = of_phone_nvl(ls_given_names);
                    ls_title = of_phone_nvl(ls_title);
                    ls_telephone = of_phone_nvl(ls_telephone);
                    ls_work_phone = of_phone_nvl(ls_work_phone);
                    ls_mobile = of_phone_nvl(ls_mobile);
                    ls_company = of_phone_nvl(ls_company);
                    ls_description = new PBString("");
                    // The description is title, given names and surname, with no company prefix.
                    ls_full_name = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
                    ls_description += ls_full_name;
                    lstr_detail.description = of_phone_description(ls_description);
                    of_add_property_phone_result(lstr_detail, ls_result_type, ll_key_id, ref ll_row);
                } else if (ls_property_sys == new PBString("M")) {
                    ls_result_type = new PBString("Council Manager Name");
                    // The property-system helpers return the raw description. It is stored as the
                    // search detail before of_add_property_phone_result builds the entry.
                    ls_description = of_get_cm_phone_no(ll_key_id);
                    // An empty description from the helper adds no result for this rel_no.
                    if (ls_description != new PBString("")) {
                        lstr_detail.description = of_phone_description(ls_description);
                        of_add_property_phone_result(lstr_detail, ls_result_type, ll_key_id, ref ll_row);
                    }
                } else if (ls_property_sys == new PBString("L")) {
                    ls_result_type = new PBString("Lynx Name");
                    ls_description = of_get_lynx_phone_no(ll_key_id);
                    if (ls_description != new PBString("")) {
                        lstr_detail.description = of_phone_description(ls_description);
                        of_add_property_phone_result(lstr_detail, ls_result_type, ll_key_id, ref ll_row);
                    }
                } else if (ls_property_sys == new PBString("B") || ls_property_sys == new PBString("D")) {
                    ls_result_type = new PBString("Pathway Name");
                    ls_description = of_get_pathway_phone_no(ll_key_id);
                    if (ls_description != new PBString("")) {
                        lstr_detail.description = of_phone_description(ls_description);
                        of_add_property_phone_result(lstr_detail, ls_result_type, ll_key_id, ref ll_row);
                    }
                } else if (ls_property_sys == new PBString("G")) {
                    ls_result_type = new PBString("PropGov Name");
                    ls_description = of_get_propgov_phone_no(ll_key_id);
                    if (ls_description != new PBString("")) {
                        lstr_detail.description = of_phone_description(ls_description);
                        of_add_property_phone_result(lstr_detail, ls_result_type, ll_key_id, ref ll_row);
                    }
                } else if (ls_property_sys == new PBString("V") || ls_property_sys == new PBString("W")) {
                    ls_result_type = new PBString("Authority Name");
                    ls_description = of_get_authority_phone_no(ll_key_id);
                    if (ls_description != new PBString("")) {
                        lstr_detail.description = of_phone_description(ls_description);
                        of_add_property_phone_result(lstr_detail, ls_result_type, ll_key_id, ref ll_row);
                    }
                } else {
                    // Any other property-system code returns from the whole method and abandons
                    // the remaining rel_no values.
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Builds a PBLong through PBInt, so callers compare and assign PowerBuilder values rather than
    /// C# ints.
    /// </summary>
    private static PBLong of_phone_long(int value) {
        return (PBLong)new PBInt(value);
    }

    /// <summary>
    /// Runtime handle of the current web session, passed as the first argument to each PBSQL call.
    /// </summary>
    private static IntPtr of_phone_runtime() {
        return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
    }

    /// <summary>
    /// Casts each argument to IPBValue in order, and an argument that is not an IPBValue throws
    /// InvalidCastException. Callers use the result both as bound inputs and as output slots.
    /// </summary>
    private static IPBValue[] of_phone_values(params object[] values) {
        IPBValue[] result = new IPBValue[values.Length];
        for (int index = 0; index < values.Length; index++) {
            result[index] = (IPBValue)values[index];
        }
        return result;
    }

    /// <summary>
    /// Casts the value in slot index to T, so T must match the type the select wrote for that
    /// column, such as PBLong for key_id.
    /// </summary>
    private static T of_phone_read<T>(IPBValue[] values, int index) {
        return (T)(object)values[index];
    }

    /// <summary>
    /// Type list of count string columns, for selects whose outputs are all text, for example 7 for
    /// the name query.
    /// </summary>
    private static PBDataType[] of_phone_string_types(int count) {
        PBDataType[] types = new PBDataType[count];
        for (int index = 0; index < count; index++) {
            types[index] = idt_phone_string;
        }
        return types;
    }

    /// <summary>
    /// Replaces a null string with an empty one and returns any other value unchanged, including a
    /// string of spaces.
    /// </summary>
    private static PBString of_phone_nvl(PBString as_value) {
        if (PBSystemFunctions.IsNull((PBAny)as_value)) {
            return new PBString("");
        }
        return as_value;
    }

    /// <summary>
    /// Keeps at most the first 100 characters (Mid counts from 1) and returns the result of
    /// f_encode_base64_string. Example: a 130-character description is cut to characters 1 through
    /// 100 before encoding, and one of 100 characters or fewer passes whole.
    /// </summary>
    private static PBString of_phone_description(PBString as_description) {
        if (PBSystemFunctions.Len(as_description) > of_phone_long(100)) {
            as_description = PBSystemFunctions.Mid(as_description, of_phone_long(1), of_phone_long(100));
        }
        return c__f_encode_base64_string.f_encode_base64_string(as_description);
    }

    /// <summary>
    /// UpperBound of a PowerBuilder array. For these unbounded arrays, which start at 1, this is
    /// the element count, and 0 when the array is empty.
    /// </summary>
    private static PBLong of_phone_upper(PBArray aa_values) {
        return PBSystemFunctions.UpperBound((PBAny)aa_values);
    }

    /// <summary>
    /// Runs a singleton select whose SQL is as_select, then the one bound key, then as_tail. It
    /// writes the columns into av_outputs in order and returns atr_trans.SQLCode, which is 0 when a
    /// row was found. One output descriptor is made for each output slot, so av_outputs and
    /// adt_types must both match the select's column list in length.
    /// </summary>
    private static PBLong of_select_phone_row(PBTransaction atr_trans, string as_select, string as_tail, object av_key, IPBValue[] av_outputs, PBDataType[] adt_types) {
        DBStatement statement = new DBStatement(new string[] { as_select, as_tail }, of_phone_values(av_key));
        DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[av_outputs.Length];
        for (int index = 0; index < outputInfo.Length; index++) {
            outputInfo[index] = new DBOutputVarInfo(false);
        }
        DBStatement selectStatement = new DBStatement(statement, outputInfo);
        // The key is passed again as the input values, while selectStatement carries the SQL text
        // and the output descriptors.
        PBSQL.Select(of_phone_runtime(), selectStatement, of_phone_values(av_key), av_outputs, adt_types, atr_trans);
        return atr_trans.SQLCode;
    }

    /// <summary>
    /// Advances al_row by one, grows search_dets to that size and stores a clone, so the caller can
    /// keep changing astr_detail. The caller's row counter must equal the list's current upper
    /// bound for the new entry to land at the end.
    /// </summary>
    private void of_phone_append(c__search_details astr_detail, ref PBLong al_row) {
        al_row++;
        PBArray la_details = ist_search_list.search_dets;
        la_details[ist_search_list.search_dets.Extend((int)al_row)] = PBSystemFunctions.PBClone(astr_detail);
    }

    /// <summary>
    /// Sets the fields shared by all property results, with key_id as the text of the numeric key
    /// and result_code "prname". It then re-reads the list's upper bound before appending, so
    /// al_row matches search_dets whatever value it had before.
    /// </summary>
    private void of_add_property_phone_result(c__search_details astr_detail, PBString as_result_type, PBLong al_key_id, ref PBLong al_row) {
        astr_detail.key_id = PBSystemFunctions.String((PBAny)al_key_id);
        astr_detail.result_type = as_result_type;
        astr_detail.result_code = new PBString("prname");
        al_row = of_phone_upper(ist_search_list.search_dets);
        of_phone_append(astr_detail, ref al_row);
    }
}
