/*
 * Turns a document record into a web input request. It inserts one sr_web_input row that holds the
 * document reference, the location of a property and the details of a customer. The property
 * address is read from sr_new_address first, then from the property database through proptransobj
 * if not found there. The customer's name and contacts come from sr_new_name first, then from the
 * property database's person and company tables, and the customer's postal address always comes
 * from the property database. Addresses and names found this way are registered through
 * of_new_address and of_new_name before the insert. After a committed insert, the row is copied
 * into the returned list and the document is updated through of_update_dw_docs.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_dataworks : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__web_input_list that gets one entry only when the insert commits; otherwise it
    /// is returned with no entry added. A property_no or customer_no of zero or less skips that
    /// lookup, and an empty asset_id skips the facility lookup. Whatever is skipped goes into the
    /// insert as empty strings.
    /// </summary>
    [PBFunction("of_add_dw_input", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__web_input_list of_add_dw_input(PBLong doc_id, PBString doc_title, PBDateTime doc_datetime, PBLong property_no, PBLong customer_no, PBString asset_id, PBString user_id)
    {
        PBLong ll_property_no = 0;
        PBLong ll_house_no = 0;
        PBLong ll_unit_no = 0;
        PBLong rows = 0;
        PBLong ll_roleno = 0;
        PBLong ll_address_id = 0;
        PBLong ll_name_ctr = 0;
        PBLong request_id = 0;
        PBLong ll_address_ctr = 0;
        PBLong ll_addr_key = 0;
        PBLong ll_sqlcode = 0;
        PBLong count = 0;
        PBLong ll_pos = 0;
        // Customer postal address parts, filled only from the property database's customer address
        // query; cust_house stays empty throughout.
        PBString cust_house = "";
        PBString cust_suffix = "";
        PBString cust_street = "";
        PBString cust_str_type = "";
        PBString cust_locality = "";
        PBString postcode = "";
        // Property location parts, filled from sr_new_address or from the property database
        // fallback.
        PBString loc_house = "";
        PBString loc_suffix = "";
        PBString loc_street = "";
        PBString loc_str_type = "";
        PBString loc_locality = "";
        // ls_data_source is reused: first as the raw street text to split, then as the facility
        // locality, and finally set to "E" for the data_source column.
        PBString ls_data_source = "";
        PBString loc_house_sfx = "";
        PBString loc_house_no = "";
        PBString ls_facility_no = "";
        PBString ls_doc_id = "";
        PBString ls_web_doc = "";
        PBString ls_type_code = "";
        PBString ls_surname = "";
        PBString ls_given_name = "";
        PBString ls_pref_title = "";
        PBString ls_tel = "";
        PBString ls_mobile = "";
        PBString ls_fax = "";
        PBString ls_work = "";
        PBString ls_email = "";
        PBString ls_given = "";
        PBString ls_title = "";
        PBString ls_comm_type = "";
        PBString ls_comm_desc = "";
        PBString ls_company = "";
        PBString ls_initials = "";
        PBString ls_address_ctr = "";
        PBString ls_property_no = "";
        PBString ls_name_id = "";
        PBString ls_house_id = "";
        PBString ls_component1 = "";
        PBString ls_qual = "";
        PBString ls_component2 = "";
        PBString ls_component5 = "";
        PBString ls_query = "";
        PBDateTime ldt_doc_date = PBDateTime.DefaultValue;
        PBDateTime ldt_inp_time = PBDateTime.DefaultValue;
        PBDateTime ldt_doc = PBDateTime.DefaultValue;
        PBDate ld_date = PBDate.DefaultValue;
        PBTime lt_time = PBTime.DefaultValue;
        // Each found flag records whether a cursor returned at least one row, which decides
        // whether the next fallback query runs.
        PBBoolean ib_found = false;
        PBBoolean ib_found_name = false;
        PBBoolean ib_found_comm = false;
        // Name structure handed to of_new_name when the customer has no sr_new_name row.
        c__st_rs_chk_name st_rs_chk_name = (c__st_rs_chk_name)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_chk_name));
        c__web_input_list web_input_list = (c__web_input_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_list));
        DBCursor icur_prop_nos = null;
        DBCursor icur_rs_names = null;
        DBCursor icur_rs_phone = null;
        DBCursor icur_rs_comp = null;
        // Runtime handle passed to every PBSQL call below.
        IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

        // Allocate a dataworks reference

        // Dataworks use doc_no so we need to populate the document management with the dataworks reference

        ls_doc_id = PBSystemFunctions.String(doc_id);
        // The document title is stored in the req_instr column and in desc_issue of the returned
        // entry.
        ls_web_doc = doc_title;
        // convert doc_datetime to date and time and combine

        ldt_doc = doc_datetime;

        ll_property_no = property_no;

        ll_roleno = customer_no;

        ls_facility_no = asset_id;

        // Splits the document timestamp into a date-only value and a recombined date and time. For
        // a timestamp D at T, ldt_doc_date is D at 00:00:00 and ldt_inp_time is D at T.
        ld_date = PBSystemFunctions.Date(ldt_doc);
        ldt_doc_date = PBSystemFunctions.DateTime(ld_date);
        lt_time = PBSystemFunctions.Time(ldt_doc);
        ldt_inp_time = PBSystemFunctions.DateTime(ld_date, lt_time);

        // The string form of the property number is passed to of_new_address; the customer address
        // call later clears it.
        ls_property_no = PBSystemFunctions.String(ll_property_no);

        // Read before any database work, but used only at the end, when of_update_dw_docs runs
        // after a committed insert.
        ls_query = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksAllocateQuery"), new PBString("Talvovex"));

        // first time get from sr_new_address
        cust_house = "";
        cust_suffix = "";
        cust_street = "";
        cust_str_type = "";
        cust_locality = "";
        postcode = "";

        // Property address lookup, done only for a positive property number.
        if (ll_property_no > 0)
        {
            // Cursor over sr_new_address on the application transaction, keyed by property number;
            // only its first row is used.
            icur_prop_nos = new DBCursor("__DBVARPrefix_c10", new string[] { "   select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr    from sr_new_address    where property_no = ", " " }, new IPBValue[] { ll_property_no }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(rtthis, icur_prop_nos);
            ib_found = false;
            rows = 0;
            // The loop stops either on the first successful fetch, through the break, or when
            // SQLCode becomes non-zero (100 for no rows, -1 for an error). Either way, the cursor
            // is closed right after.
            while (rows == 0)
            {
                IPBValue[] prop_values = new IPBValue[] { loc_house, loc_suffix, loc_street, loc_str_type, loc_locality, postcode, ls_address_ctr };
                // All seven columns are fetched as strings. address_ctr therefore arrives as text
                // and is converted with Long before of_new_address is called.
                PBSQL.Fetch(rtthis, icur_prop_nos, new DBStatement(of_output_vars(7), DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, prop_values);
                loc_house = (PBString)prop_values[0];
                loc_suffix = (PBString)prop_values[1];
                loc_street = (PBString)prop_values[2];
                loc_str_type = (PBString)prop_values[3];
                loc_locality = (PBString)prop_values[4];
                postcode = (PBString)prop_values[5];
                ls_address_ctr = (PBString)prop_values[6];
                rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if (rows == 0)
                {
                    ib_found = true;
                    // Nulls become empty strings so that the all-empty test before of_new_address
                    // and the trims before the insert see comparable values.
                    if (PBSystemFunctions.IsNull(loc_suffix)) { loc_suffix = ""; }
                    if (PBSystemFunctions.IsNull(loc_street)) { loc_street = ""; }
                    if (PBSystemFunctions.IsNull(loc_str_type)) { loc_str_type = ""; }
                    if (PBSystemFunctions.IsNull(loc_locality)) { loc_locality = ""; }
                    break;
                }
            }
            PBSQL.Close(rtthis, icur_prop_nos);
            // Fallback: the property database, through proptransobj, is queried only when
            // sr_new_address had no row for this property. The query is limited to properties
            // whose STATUS is C or P.
            if (ib_found == false)
            {
                IPBValue[] addr_values = new IPBValue[] { ll_house_no, loc_house_sfx, ll_unit_no, loc_street, loc_locality, postcode, ll_addr_key };
                DBStatement addr_stmt = new DBStatement(new DBStatement(new string[] { "select a.strhousnum,a.strhoussfx,a.strunitnum,s.streetname,l.suburbname,pc.descr,a.TPKLPAADDR     from lpaaddr a    inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT    inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR    inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR    LEFT OUTER JOIN lpasbpc sbp ON l.tpklpasubr = sbp.tfklpasubr    LEFT OUTER JOIN CNACOMP PC ON SBP.TFKCNACOMP = PC.TPKCNACOMP    inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')   WHERE p.TPKLPAPROP = ", " " }, new IPBValue[] { ll_property_no }), of_output_vars(7));
                // A singleton select with seven output columns; house number, unit number and the
                // address key come back as Long.
                PBSQL.Select(rtthis, addr_stmt, new IPBValue[] { ll_property_no }, addr_values, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long }, proptransobj);
                ll_house_no = (PBLong)addr_values[0];
                loc_house_sfx = (PBString)addr_values[1];
                ll_unit_no = (PBLong)addr_values[2];
                loc_street = (PBString)addr_values[3];
                loc_locality = (PBString)addr_values[4];
                postcode = (PBString)addr_values[5];
                ll_addr_key = (PBLong)addr_values[6];
                // On success, the address key is kept as text in ls_address_ctr, so both branches
                // leave the key in the same variable.
                if (proptransobj.SQLCode == 0)
                {
                    ls_address_ctr = PBSystemFunctions.String(ll_addr_key);
                    // The street name fetched from the property database is parked in
                    // ls_data_source and split at its last space into istr_part1 (street name)
                    // and istr_part2 (street type).
                    ls_data_source = loc_street;
                    if (PBSystemFunctions.IsNull(ls_data_source)) { ls_data_source = ""; }
                    ls_data_source = PBSystemFunctions.Trim(ls_data_source);
                    // Example: "Long Bay Road" has its last space at position 9, so istr_part1 is
                    // Left(…, 8) = "Long Bay" and istr_part2 is Mid(…, 10) = "Road". Text with no
                    // space leaves the whole value as the street and an empty type.
                    ll_pos = PBSystemFunctions.LastPos(ls_data_source, new PBString(" "));
                    if (ll_pos > 0)
                    {
                        istr_part1 = PBSystemFunctions.Left(ls_data_source, ll_pos - 1);
                        istr_part2 = PBSystemFunctions.Mid(ls_data_source, ll_pos + 1);
                    }
                    else
                    {
                        istr_part1 = ls_data_source;
                        istr_part2 = "";
                    }
                    loc_street = istr_part1;
                    loc_street = PBSystemFunctions.WordCap(loc_street);
                    loc_str_type = istr_part2;
                    // The type is upper-cased before f_rs_get_str_type looks it up, and the result
                    // is word-capitalised again.
                    loc_str_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(loc_str_type));
                    loc_str_type = PBSystemFunctions.WordCap(loc_str_type);

                    if (PBSystemFunctions.IsNull(loc_house_sfx)) { loc_house_sfx = ""; }

                    if (PBSystemFunctions.IsNull(ll_unit_no)) { ll_unit_no = 0; }
                    if (PBSystemFunctions.IsNull(loc_locality)) { loc_locality = ""; } else { loc_locality = PBSystemFunctions.Trim(loc_locality); }

                    loc_locality = PBSystemFunctions.WordCap(loc_locality);
                    // Builds the house text from the numeric house number. Example: house 12,
                    // suffix "A" and unit 3 give loc_house "12", loc_house_no "12A" and loc_suffix
                    // "3/12A".
                    loc_house = PBSystemFunctions.String(ll_house_no);
                    if (loc_house_sfx != "")
                    {
                        loc_house_no = loc_house + loc_house_sfx;
                    }
                    else
                    {
                        loc_house_no = loc_house;
                    }
                    if (ll_unit_no > 0)
                    {
                        loc_suffix = PBSystemFunctions.String(ll_unit_no) + new PBString("/") + loc_house_no;
                    }
                    else
                    {
                        loc_suffix = loc_house_no;
                    }
                }
            }
        }

        // All five comparisons are evaluated because & does not short-circuit. The address is
        // registered when at least one of the parts is non-empty.
        if (!(loc_house == "" & loc_suffix == "" & loc_street == "" & loc_str_type == "" & loc_locality == ""))
        {
            // ls_address_ctr holds either sr_new_address.address_ctr or the property database key,
            // depending on which lookup succeeded.
            ll_addr_key = PBSystemFunctions.Long(ls_address_ctr);
            ll_address_ctr = of_new_address(loc_house, loc_house_sfx, loc_street, loc_str_type, loc_locality, ls_property_no, ll_addr_key, user_id);
        }

        // Next retrieve customer details
        ls_surname = "";
        ls_given_name = "";
        ls_tel = "";
        ls_work = "";
        ls_mobile = "";
        ls_company = "";
        ls_fax = "";
        ls_email = "";
        ls_title = "";

        // Customer lookup, done only for a positive customer number, which is used as the name
        // counter and as the property database identity key.
        if (ll_roleno > 0)
        {
            // Cursor over sr_new_name keyed by name_ctr; only the first row is used, as with the
            // address cursor.
            icur_rs_names = new DBCursor("__DBVARPrefix_c11", new string[] { "   select name_id,surname,given_names,pref_title,initials,telephone,mobile_no,fax_no,work_phone,email_address,company_name    from sr_new_name    where name_ctr = ", " " }, new IPBValue[] { ll_roleno }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(rtthis, icur_rs_names);
            ib_found_name = false;
            // The customer number is kept as text whether or not a name is found, and it goes into
            // the provider_no column.
            ls_name_id = PBSystemFunctions.String(ll_roleno);
            rows = 0;
            while (rows == 0)
            {
                // ll_name_ctr receives name_id. It stays 0 when no row is fetched, which later
                // triggers of_new_name.
                IPBValue[] name_values = new IPBValue[] { ll_name_ctr, ls_surname, ls_given_name, ls_pref_title, ls_initials, ls_tel, ls_mobile, ls_fax, ls_work, ls_email, ls_company };
                PBSQL.Fetch(rtthis, icur_rs_names, new DBStatement(of_output_vars(11), DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, name_values);
                ll_name_ctr = (PBLong)name_values[0];
                ls_surname = (PBString)name_values[1];
                ls_given_name = (PBString)name_values[2];
                ls_pref_title = (PBString)name_values[3];
                ls_initials = (PBString)name_values[4];
                ls_tel = (PBString)name_values[5];
                ls_mobile = (PBString)name_values[6];
                ls_fax = (PBString)name_values[7];
                ls_work = (PBString)name_values[8];
                ls_email = (PBString)name_values[9];
                ls_company = (PBString)name_values[10];
                rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if (rows == 0)
                {
                    ib_found_name = true;
                    if (PBSystemFunctions.IsNull(ls_pref_title)) { ls_pref_title = ""; }
                    if (PBSystemFunctions.IsNull(ls_given_name)) { ls_given_name = ""; }
                    if (PBSystemFunctions.IsNull(ls_surname)) { ls_surname = ""; }
                    if (PBSystemFunctions.IsNull(ls_tel)) { ls_tel = ""; }
                    break;
                }
            }
            PBSQL.Close(rtthis, icur_rs_names);
            // Fallback to the property database's personal contact rows, used when sr_new_name had
            // no row for this customer.
            if (ib_found_name == false)
            {
                icur_rs_phone = new DBCursor("__DBVARPrefix_c12", new string[] { "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    order by p.surname asc,p.givenname asc,Q.TPKCNAIDTY asc,B.TPKCNAPCOM desc    " }, new IPBValue[] { ll_roleno }, proptransobj);
                PBSQL.Open(rtthis, icur_rs_phone);
                rows = 0;
                ib_found_comm = false;
                // Every row is read, not just the first. Each row's contact value lands in the
                // field chosen by its comm type, so a later row overwrites an earlier one of the
                // same type in the ORDER BY sequence.
                while (rows == 0)
                {
                    IPBValue[] phone_values = new IPBValue[] { ls_surname, ls_given, ls_title, ls_comm_type, ls_comm_desc, ls_company, ls_initials };
                    PBSQL.Fetch(rtthis, icur_rs_phone, new DBStatement(of_output_vars(7), DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, phone_values);
                    ls_surname = (PBString)phone_values[0];
                    ls_given = (PBString)phone_values[1];
                    ls_title = (PBString)phone_values[2];
                    ls_comm_type = (PBString)phone_values[3];
                    ls_comm_desc = (PBString)phone_values[4];
                    ls_company = (PBString)phone_values[5];
                    ls_initials = (PBString)phone_values[6];
                    rows = proptransobj.SQLCode;
                    if (rows == 0)
                    {
                        ib_found_comm = true;
                        if (!(PBSystemFunctions.IsNull(ls_comm_type) | ls_comm_type == ""))
                        {
                            // The keywords are tested in order with a case-sensitive substring
                            // match, and the first match wins. For example, a type containing both
                            // "Home" and "Fax" fills only the telephone.
                            if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Home")) != 0)
                            {
                                ls_tel = ls_comm_desc;
                            }
                            else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Business")) != 0)
                            {
                                ls_work = ls_comm_desc;
                            }
                            else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Fax")) != 0)
                            {
                                ls_fax = ls_comm_desc;
                            }
                            else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Mobile")) != 0)
                            {
                                ls_mobile = ls_comm_desc;
                            }
                            else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("E-mail")) != 0)
                            {
                                ls_email = ls_comm_desc;
                            }
                        }
                    }
                }
                PBSQL.Close(rtthis, icur_rs_phone);
                // The company contact query runs only when the personal query returned rows and
                // named a company.
                if (ib_found_comm == true)
                {
                    if (ls_company != "")
                    {
                        // Same column shape as the personal query but against cnaccom, so company
                        // contact values overwrite any personal ones of the same type.
                        icur_rs_comp = new DBCursor("__DBVARPrefix_c13", new string[] { "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    order by p.surname asc,p.givenname asc,Q.TPKCNAIDTY asc,B.TPKCNACCOM desc    " }, new IPBValue[] { ll_roleno }, proptransobj);
                        PBSQL.Open(rtthis, icur_rs_comp);
                        rows = 0;
                        ib_found_comm = false;
                        while (rows == 0)
                        {
                            IPBValue[] comp_values = new IPBValue[] { ls_surname, ls_given, ls_title, ls_comm_type, ls_comm_desc, ls_company, ls_initials };
                            PBSQL.Fetch(rtthis, icur_rs_comp, new DBStatement(of_output_vars(7), DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, comp_values);
                            ls_surname = (PBString)comp_values[0];
                            ls_given = (PBString)comp_values[1];
                            ls_title = (PBString)comp_values[2];
                            ls_comm_type = (PBString)comp_values[3];
                            ls_comm_desc = (PBString)comp_values[4];
                            ls_company = (PBString)comp_values[5];
                            ls_initials = (PBString)comp_values[6];
                            rows = proptransobj.SQLCode;
                            if (rows == 0)
                            {
                                ib_found_comm = true;
                                if (!(PBSystemFunctions.IsNull(ls_comm_type) | ls_comm_type == ""))
                                {
                                    if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Home")) != 0)
                                    {
                                        ls_tel = ls_comm_desc;
                                    }
                                    else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Business")) != 0)
                                    {
                                        ls_work = ls_comm_desc;
                                    }
                                    else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Fax")) != 0)
                                    {
                                        ls_fax = ls_comm_desc;
                                    }
                                    else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("Mobile")) != 0)
                                    {
                                        ls_mobile = ls_comm_desc;
                                    }
                                    else if (PBSystemFunctions.Pos(ls_comm_type, new PBString("E-mail")) != 0)
                                    {
                                        ls_email = ls_comm_desc;
                                    }
                                }
                            }
                        }
                        PBSQL.Close(rtthis, icur_rs_comp);
                    }

                    // Normalises the property-database values: nulls become empty strings and the
                    // rest are trimmed. The given name is copied from ls_given into ls_given_name
                    // here.
                    if (PBSystemFunctions.IsNull(ls_surname)) { ls_surname = ""; } else { ls_surname = PBSystemFunctions.Trim(ls_surname); }
                    if (PBSystemFunctions.IsNull(ls_given)) { ls_given = ""; } else { ls_given_name = PBSystemFunctions.Trim(ls_given); }
                    if (PBSystemFunctions.IsNull(ls_initials)) { ls_initials = ""; } else { ls_initials = PBSystemFunctions.Trim(ls_initials); }
                    if (PBSystemFunctions.IsNull(ls_tel)) { ls_tel = ""; } else { ls_tel = PBSystemFunctions.Trim(ls_tel); }
                    if (PBSystemFunctions.IsNull(ls_work)) { ls_work = ""; } else { ls_work = PBSystemFunctions.Trim(ls_work); }
                    if (PBSystemFunctions.IsNull(ls_mobile)) { ls_mobile = ""; } else { ls_mobile = PBSystemFunctions.Trim(ls_mobile); }
                    if (PBSystemFunctions.IsNull(ls_company)) { ls_company = ""; } else { ls_company = PBSystemFunctions.Trim(ls_company); }
                    if (PBSystemFunctions.IsNull(ls_fax)) { ls_fax = ""; } else { ls_fax = PBSystemFunctions.Trim(ls_fax); }
                    if (PBSystemFunctions.IsNull(ls_email)) { ls_email = ""; } else { ls_email = PBSystemFunctions.Trim(ls_email); }
                    if (PBSystemFunctions.IsNull(ls_title)) { ls_title = ""; } else { ls_title = PBSystemFunctions.Trim(ls_title); }
                }
            }

            // The customer's postal address is always looked up in the property database, even
            // when sr_new_name supplied the name. The query is limited to roles with STATUS C.
            IPBValue[] cust_addr_values = new IPBValue[] { ls_house_id, ls_component1, ls_qual, ls_component2, ls_component5 };
            DBStatement cust_addr_stmt = new DBStatement(new DBStatement(new string[] { "select DISTINCT ad.houseid,INITCAP (AD.COMPONENT1),INITCAP (AQ.DESCR),INITCAP (ad.component2),ad.component5     from CNAROLE X    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN cnatitl t ON t.tpkcnatitl = p.tfkcnatitl    INNER JOIN cnaaddr ad ON xa.tfkcnaaddr = ad.tpkcnaaddr    INNER JOIN cnaadrl al ON ad.tpkcnaaddr = al.tfkcnaaddr    LEFT OUTER JOIN cnacomp ac ON al.tfkcnacomp = ac.tpkcnacomp AND ac.tfkcnacmpt = 7    INNER JOIN CNAQUAL AQ ON AC.TFKCNAQUAL = AQ.TPKCNAQUAL    WHERE N.TPKCNAIDTY = ", "    AND X.STATUS = 'C' " }, new IPBValue[] { ll_roleno }), of_output_vars(5));
            PBSQL.Select(rtthis, cust_addr_stmt, new IPBValue[] { ll_roleno }, cust_addr_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, proptransobj);
            ls_house_id = (PBString)cust_addr_values[0];
            ls_component1 = (PBString)cust_addr_values[1];
            ls_qual = (PBString)cust_addr_values[2];
            ls_component2 = (PBString)cust_addr_values[3];
            ls_component5 = (PBString)cust_addr_values[4];
            ll_sqlcode = proptransobj.SQLCode;
            // Only a successful singleton select registers a customer address; on failure the
            // cust_* parts stay empty.
            if (ll_sqlcode == 0)
            {
                if (PBSystemFunctions.IsNull(ls_house_id)) { ls_house_id = ""; }
                if (PBSystemFunctions.IsNull(ls_component1)) { ls_component1 = ""; }
                if (PBSystemFunctions.IsNull(ls_qual)) { ls_qual = ""; }
                if (PBSystemFunctions.IsNull(ls_component2)) { ls_component2 = ""; }
                if (PBSystemFunctions.IsNull(ls_component5)) { ls_component5 = ""; }
                cust_street = PBSystemFunctions.Trim(ls_component1);
                cust_str_type = PBSystemFunctions.Trim(ls_qual);
                cust_locality = PBSystemFunctions.Trim(ls_component2);
                cust_street = PBSystemFunctions.WordCap(cust_street);
                cust_str_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(cust_str_type));
                cust_str_type = PBSystemFunctions.WordCap(cust_str_type);
                cust_locality = PBSystemFunctions.WordCap(cust_locality);
                // The customer's postcode replaces any postcode found for the property, because
                // the insert has only one postcode column.
                postcode = ls_component5;
                // The property database house id is stored as the suffix, while cust_house stays
                // empty.
                cust_suffix = ls_house_id;
                // A zero key and an empty property number are passed, so this address is
                // registered without a property link.
                ll_addr_key = 0;
                ls_property_no = "";
                ll_address_ctr = of_new_address(cust_house, cust_suffix, cust_street, cust_str_type, cust_locality, ls_property_no, ll_addr_key, user_id);
            }

            // ll_name_ctr is non-zero only if sr_new_name supplied a row. Otherwise the gathered
            // name and contact details are registered as a new name under the customer number.
            if (ll_name_ctr == 0)
            {
                st_rs_chk_name.s_name_ctr = ll_roleno;
                st_rs_chk_name.s_surname = ls_surname;
                st_rs_chk_name.s_given = ls_given_name;
                st_rs_chk_name.s_inits = ls_initials;
                st_rs_chk_name.s_title = ls_title;
                st_rs_chk_name.s_phone = ls_tel;
                st_rs_chk_name.s_work = ls_work;
                st_rs_chk_name.s_mobile = ls_mobile;
                st_rs_chk_name.s_fax = ls_fax;
                st_rs_chk_name.s_email = ls_email;
                st_rs_chk_name.s_company = ls_company;
                ll_name_ctr = of_new_name(st_rs_chk_name, user_id);
            }
        }

        // Facility lookup: the location indicator becomes "F" only when the facility has a
        // positive address_id and that address row can be read.
        if (ls_facility_no != "")
        {
            IPBValue[] facility_values = new IPBValue[] { ll_address_id };
            DBStatement facility_stmt = new DBStatement(new DBStatement(new string[] { "select address_id     from sr_new_facility    where facility_no = ", " " }, new IPBValue[] { ls_facility_no }), of_output_vars(1));
            PBSQL.Select(rtthis, facility_stmt, new IPBValue[] { ls_facility_no }, facility_values, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
            ll_address_id = (PBLong)facility_values[0];

            // Both conditions are evaluated (& does not short-circuit); the SQLCode checked is
            // that of the facility select.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 & ll_address_id > 0)
            {
                IPBValue[] locality_values = new IPBValue[] { ls_data_source };
                DBStatement locality_stmt = new DBStatement(new DBStatement(new string[] { "select locality_name     from sr_new_address    where address_id = ", " " }, new IPBValue[] { ll_address_id }), of_output_vars(1));
                PBSQL.Select(rtthis, locality_stmt, new IPBValue[] { ll_address_id }, locality_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_data_source = (PBString)locality_values[0];

                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                {
                    ls_type_code = "F";
                }
            }
        }

        // The request number is taken before the transaction opens, so it is consumed even if the
        // insert later rolls back.
        request_id = c__f_rs_set_next_no.f_rs_set_next_no();
        ls_data_source = "E";

        // All address parts are trimmed once here, so the inserted row and the returned entry hold
        // identical values.
        cust_house = PBSystemFunctions.Trim(cust_house);
        cust_suffix = PBSystemFunctions.Trim(cust_suffix);
        cust_street = PBSystemFunctions.Trim(cust_street);
        cust_str_type = PBSystemFunctions.Trim(cust_str_type);
        cust_locality = PBSystemFunctions.Trim(cust_locality);
        loc_house = PBSystemFunctions.Trim(loc_house);
        loc_suffix = PBSystemFunctions.Trim(loc_suffix);
        loc_street = PBSystemFunctions.Trim(loc_street);
        loc_str_type = PBSystemFunctions.Trim(loc_str_type);
        loc_locality = PBSystemFunctions.Trim(loc_locality);

        // Turning off AutoCommit makes the insert depend on the explicit Commit or Rollback below;
        // it is switched back on afterwards on both paths.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
        // Thirty SQL fragments are interleaved with 29 values: fragment 0 opens the VALUES list,
        // fragments 1 to 28 separate the values, and fragment 29 supplies received_code as the
        // literal 'DOCMGMT'.
        string[] insert_parts = new string[30];
        insert_parts[0] = "insert INTO sr_web_input    (request_id,   inp_date,   inp_time,   given_names,   surname,   pref_title,   telephone,   work_phone,   mobile_no,   e_mail,   house_no,   house_no_suffix,   street_name,   type_name,   locality_name,   postcode,   location_ind,   house_no1,   house_no_suffix1,   loc_name,   loc_type,   loc_suburb,   loc_no_desc,   ref_no,   req_instr,   data_source,   initals,   company,   provider_no,   received_code)   VALUES (";
        for (int part = 1; part < 29; part++)
        {
            insert_parts[part] = ",   ";
        }
        insert_parts[29] = ",   'DOCMGMT')";
        // The values follow the column list in order. Customer address parts go to house_no
        // through locality_name, and ls_type_code to location_ind. Property location parts go to
        // house_no1 through loc_suburb, the facility number to loc_no_desc, and the document id
        // and title to ref_no and req_instr.
        IPBValue[] insert_values = new IPBValue[] { request_id, ldt_doc_date, ldt_inp_time, ls_given_name, ls_surname, ls_pref_title, ls_tel, ls_work, ls_mobile, ls_email, cust_house, cust_suffix, cust_street, cust_str_type, cust_locality, postcode, ls_type_code, loc_house, loc_suffix, loc_street, loc_str_type, loc_locality, ls_facility_no, ls_doc_id, ls_web_doc, ls_data_source, ls_initials, ls_company, ls_name_id };
        // A cloned copy of the value array is passed as the bound parameters alongside the
        // statement built from the same values.
        PBSQL.Insert(rtthis, new DBStatement(insert_parts, insert_values), (IPBValue[])insert_values.Clone(), c__traveller.GetCurrentApplication().sqlca);

        rows = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Only a successful insert is committed and recorded; any non-zero SQLCode rolls back.
        if (rows == 0)
        {
            PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
            // count goes from 0 to 1 here, so the list receives a single entry at the slot
            // returned by Extend.
            count++;
            c__web_input_details web_input_det = (c__web_input_details)web_input_list.web_input_det[web_input_list.web_input_det.Extend((int)count)];
            web_input_det.request_id = request_id;
            // inp_date of the returned entry is given the recombined date and time, not the
            // date-only value inserted as inp_date.
            web_input_det.inp_date = ldt_inp_time;
            web_input_det.given_names = ls_given_name;
            web_input_det.surname = ls_surname;
            web_input_det.given_names = ls_given_name;
            web_input_det.pref_title = ls_pref_title;
            web_input_det.company = ls_company;
            web_input_det.telephone = ls_tel;
            web_input_det.work_phone = ls_work;
            web_input_det.mobile_no = ls_mobile;
            web_input_det.email_address = ls_email;
            web_input_det.cust_house = cust_house;
            web_input_det.cust_suffix = cust_suffix;
            web_input_det.street_name = cust_street;
            web_input_det.type_name = cust_str_type;
            web_input_det.locality_name = cust_locality;
            web_input_det.postcode = postcode;
            web_input_det.loc_house_no = loc_house;
            web_input_det.loc_suffix = loc_suffix;
            web_input_det.loc_street = loc_street;
            web_input_det.loc_str_type = loc_str_type;
            web_input_det.loc_locality = loc_locality;
            web_input_det.ref_no = ls_doc_id;
            web_input_det.desc_issue = ls_web_doc;
            web_input_det.how_received = "DOCMGMT";
        }
        else
        {
            PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;

        // The document update runs only after a committed insert, using the request number and the
        // configured allocation query.
        if (count > 0)
        {
            of_update_dw_docs(request_id, ls_doc_id, ls_query);
        }
        return web_input_list;
    }

    /// <summary>
    /// Builds one DBOutputVarInfo per output column. The count must match the number of values
    /// bound by the select or fetch, for example 7 for the address queries and 11 for sr_new_name.
    /// </summary>
    private static DBOutputVarInfo[] of_output_vars(int al_count)
    {
        DBOutputVarInfo[] output_vars = new DBOutputVarInfo[al_count];
        for (int index = 0; index < al_count; index++)
        {
            output_vars[index] = new DBOutputVarInfo(false);
        }
        return output_vars;
    }
}
