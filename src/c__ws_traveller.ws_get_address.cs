public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject {
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_address", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__address_summary ws_get_address(
        Sybase.PowerBuilder.PBString user_id,
        Sybase.PowerBuilder.PBString password,
        Sybase.PowerBuilder.PBLong address_id,
        Sybase.PowerBuilder.PBString house_no,
        Sybase.PowerBuilder.PBString house_suffix,
        Sybase.PowerBuilder.PBString street_name,
        Sybase.PowerBuilder.PBString street_type,
        Sybase.PowerBuilder.PBString locality_name,
        Sybase.PowerBuilder.PBBoolean search_property)
    {
        // All lookups below write into these locals, and the result structure is filled from them
        // at the end. In the id path they come from the stored row; otherwise they come from the
        // caller's arguments and the cursor fetches.
        Sybase.PowerBuilder.PBLong ll_status = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong lv_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ls_prop_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_number = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_sys_property = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_road_responsibility_cd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_road_type_cd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_road_responsibility = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_road_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_road_type_in = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_road_resp_in = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_code_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_group_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_area_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString lv_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;

        // Initialize structures and primitives
        c__address_summary lstr_address = (c__address_summary)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_summary));
        // This instance is replaced by the clone made from the login check. Only the validated
        // flag, status and message of that result decide which branch runs.
        c__login_result lstr_login = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__st_rs_addr_help lstr_help_param = (c__st_rs_addr_help)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
        c__st_rs_prop_retn lstr_return_prop = (c__st_rs_prop_retn)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
        c__st_rs_code_ret lstr_field_value = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

        // Initialize objects
        c__nvo_name_search lnv_search = null;
        Sybase.PowerBuilder.DB.DBCursor rtsqlcddbcursor1 = null;
        Sybase.PowerBuilder.DB.DBCursor rtsqlcddbcursor2 = null;

        // authenticate user
        lstr_login = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        lb_validated = lstr_login.validated;
        ll_status = lstr_login.ws_status;
        ls_message = lstr_login.ws_message;

        // On failed validation no database lookups run. The returned summary carries only the
        // login status and message.
        if ((bool)(lb_validated == new Sybase.PowerBuilder.PBBoolean(false)))
        {
            // The other summary fields are left as CreateInstance produced them, so callers should
            // read ws_status and ws_message before trusting any address field.
            lstr_address.ws_status = ll_status;
            lstr_address.ws_message = ls_message;
        }
        else
        {
            // keep passed in address id in case we've looked it up to get extra detail
            lv_address_id = address_id;

            // get extra details for known address
            if ((bool)(address_id > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                // The array passes the locals into the select and carries the fetched values back
                // out. Its order must match the nine columns in the select list, from house_number
                // through road_type_code. Adding a column means growing this array, the type array
                // and the output-info array together.
                Sybase.PowerBuilder.IPBValue[] rtdatastore1 = new Sybase.PowerBuilder.IPBValue[9];
                rtdatastore1[0] = ls_house_no;
                rtdatastore1[1] = ls_suffix;
                rtdatastore1[2] = ls_street_name;
                rtdatastore1[3] = ls_street_type;
                rtdatastore1[4] = ls_locality_name;
                rtdatastore1[5] = ls_property_no;
                rtdatastore1[6] = ls_postcode;
                rtdatastore1[7] = ls_road_responsibility_cd;
                rtdatastore1[8] = ls_road_type_cd;
                // Every column is read as a string, including house_number. The house number is
                // converted to a number only later, when the street-detail range query needs it.
                Sybase.PowerBuilder.PBDataType[] rtdbobersults1 = new Sybase.PowerBuilder.PBDataType[9];
                rtdbobersults1[0] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[1] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[2] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[3] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[4] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[5] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[6] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[7] = Sybase.PowerBuilder.PBDataType.String;
                rtdbobersults1[8] = Sybase.PowerBuilder.PBDataType.String;
                // This is a single-row select from sr_new_address, keyed on the caller's positive
                // address_id. It runs on the application's shared sqlca transaction, like every
                // other query in this method.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]{ "select house_number,house_no_suffix,street_name,type_name,locality_name,property_no,postcode,road_resp_code,road_type_code     from sr_new_address    where address_id = ", " " }, new Sybase.PowerBuilder.IPBValue[1]{ address_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[9]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1]{ address_id }, rtdatastore1, rtdbobersults1, c__traveller.GetCurrentApplication().sqlca);
                // The fetched values are copied back from the array into the typed locals. The id
                // path then takes its street, type and locality names from the stored row and
                // ignores the caller's name arguments.
                ls_house_no = (Sybase.PowerBuilder.PBString)rtdatastore1[0];
                ls_suffix = (Sybase.PowerBuilder.PBString)rtdatastore1[1];
                ls_street_name = (Sybase.PowerBuilder.PBString)rtdatastore1[2];
                ls_street_type = (Sybase.PowerBuilder.PBString)rtdatastore1[3];
                ls_locality_name = (Sybase.PowerBuilder.PBString)rtdatastore1[4];
                ls_property_no = (Sybase.PowerBuilder.PBString)rtdatastore1[5];
                ls_postcode = (Sybase.PowerBuilder.PBString)rtdatastore1[6];
                ls_road_responsibility_cd = (Sybase.PowerBuilder.PBString)rtdatastore1[7];
                ls_road_type_cd = (Sybase.PowerBuilder.PBString)rtdatastore1[8];

                // The stored property number is kept apart because ls_property_no can be
                // overwritten by the property search further down. When address_id is positive,
                // the search result is replaced by this saved value unless the search reports more
                // than one property.
                lv_property_no = ls_property_no;
            }
            else
            {
                // blank or partial address - look it up by attributes

                // first we need street type to do our query
                Sybase.PowerBuilder.IPBValue[] datastore1 = new Sybase.PowerBuilder.IPBValue[1];
                // The street_type argument is first treated as a type code, and the query looks up
                // its type_name in sr_street_type.
                datastore1[0] = ls_type_name;
                Sybase.PowerBuilder.PBDataType[] dbobersults1 = new Sybase.PowerBuilder.PBDataType[1];
                dbobersults1[0] = Sybase.PowerBuilder.PBDataType.String;
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]
                {
                    "select type_name     from sr_street_type    where type_code = ",
                    " "
                }, new Sybase.PowerBuilder.IPBValue[1]{ street_type }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1]{ street_type }, datastore1, dbobersults1, c__traveller.GetCurrentApplication().sqlca);
                // If no row matches, for example because the caller sent a type name rather than a
                // code, the original street_type argument stays in use.
                ls_type_name = (Sybase.PowerBuilder.PBString)datastore1[0];

                // set street type
                if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_type_name) & ls_type_name != new Sybase.PowerBuilder.PBString("")))
                {
                    // From here on, street_type holds a name, because the cursors and the
                    // type_code lookup below compare it against type_name columns. If a caller
                    // passes a code that sr_street_type knows, the matching type name replaces it.
                    street_type = ls_type_name;
                }

                // set house number
                ls_house_no = house_no;
                // A null house number becomes an empty string. It is bound into the no-suffix
                // cursor and later converted to a number, and the empty string makes that
                // conversion fall to zero.
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_house_no))
                {
                    ls_house_no = new Sybase.PowerBuilder.PBString("");
                }

                // set house number suffix
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)house_suffix))
                {
                    // A null suffix becomes empty here, so the suffix test below reads an absent
                    // suffix as "no suffix" and takes the house-number cursor.
                    house_suffix = new Sybase.PowerBuilder.PBString("");
                }

                // changing the suffix to the incoming value, so they don't get a mismatch
                ls_suffix = house_suffix;

                // The caller's names become the working values. In the search path, these are what
                // the summary returns and what the street, type and locality code lookups use.
                ls_street_name = street_name;
                ls_street_type = street_type;
                ls_locality_name = locality_name;

                // if they've sent us a suffix, then lets try a lookup with the suffix
                if ((bool)(house_suffix != new Sybase.PowerBuilder.PBString("") & !Sybase.PowerBuilder.PBSystemFunctions.IsNumber(house_suffix)))
                {
                    // The cursor binds the suffix and the three names as parameters. Its upper()
                    // comparisons make the name match case-insensitive, and it returns the highest
                    // address_id first.
                    rtsqlcddbcursor2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[5]
                    {
                        "select address_id,property_no,house_no_suffix,postcode,road_resp_code,road_type_code from sr_new_address    where house_no_suffix = ",
                        "    and upper (street_name)= upper (",
                        ")   and upper (type_name)= upper (",
                        ")   and upper (locality_name)= upper (",
                        ")   order by address_id desc "
                    }, new Sybase.PowerBuilder.IPBValue[4]
                    {
                        house_suffix,
                        street_name,
                        street_type,
                        locality_name
                    }, c__traveller.GetCurrentApplication().sqlca);

                    if (rtsqlcddbcursor2 == null)
                    {
                        rtsqlcddbcursor2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", new string[5]
                        {
                            "select address_id,property_no,house_no_suffix,postcode,road_resp_code,road_type_code from sr_new_address    where house_no_suffix = ",
                            "    and upper (street_name)= upper (",
                            ")   and upper (type_name)= upper (",
                            ")   and upper (locality_name)= upper (",
                            ")   order by address_id desc "
                        }, new Sybase.PowerBuilder.IPBValue[4]
                        {
                            house_suffix,
                            street_name,
                            street_type,
                            locality_name
                        }, c__traveller.GetCurrentApplication().sqlca);
                    }

                    // The cursor must be opened before the fetch loop and is closed after it. If a
                    // match is found, the break leaves the loop before the close is reached.
                    Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, rtsqlcddbcursor2);
                    Sybase.PowerBuilder.IPBValue[] datastore2;
                    Sybase.PowerBuilder.PBDataType[] dbobersults2;
                    do
                    {
                        // The array is rebuilt on each pass, seeded with the current local values,
                        // so the fetch writes each row's six columns into fresh slots.
                        datastore2 = new Sybase.PowerBuilder.IPBValue[6];
                        datastore2[0] = lv_address_id;
                        datastore2[1] = ls_property_no;
                        datastore2[2] = ls_suffix;
                        datastore2[3] = ls_postcode;
                        datastore2[4] = ls_road_responsibility_cd;
                        datastore2[5] = ls_road_type_cd;
                        dbobersults2 = new Sybase.PowerBuilder.PBDataType[6];
                        dbobersults2[0] = Sybase.PowerBuilder.PBDataType.Long;
                        dbobersults2[1] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[2] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[3] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[4] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[5] = Sybase.PowerBuilder.PBDataType.String;
                        // Each pass fetches the next row into address_id, property_no, suffix,
                        // postcode and the two road codes. Because of the ordering, the newest
                        // matching address is seen first.
                        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, rtsqlcddbcursor2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[6]
                        {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                        }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), dbobersults2, datastore2);
                        // The values of each fetched row replace the locals, including
                        // lv_address_id. The returned address id is therefore the one from the
                        // last row fetched.
                        lv_address_id = (Sybase.PowerBuilder.PBLong)datastore2[0];
                        ls_property_no = (Sybase.PowerBuilder.PBString)datastore2[1];
                        ls_suffix = (Sybase.PowerBuilder.PBString)datastore2[2];
                        ls_postcode = (Sybase.PowerBuilder.PBString)datastore2[3];
                        ls_road_responsibility_cd = (Sybase.PowerBuilder.PBString)datastore2[4];
                        ls_road_type_cd = (Sybase.PowerBuilder.PBString)datastore2[5];

                        // The loop stops at the first row that fetched successfully (SQLCode 0)
                        // and has a non-null, non-empty property number. Rows without a property
                        // number are skipped in favour of older rows that have one.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_property_no) | ls_property_no == new Sybase.PowerBuilder.PBString("")))
                        {
                            break;
                        }
                    } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
                    // The loop also ends when SQLCode turns nonzero, which is what happens when
                    // rows run out or the fetch fails. In that case the locals hold whatever the
                    // fetches last wrote.
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, rtsqlcddbcursor2);
                }
                else
                {
                    // no suffix has been provided so let's look it up without the suffix
                    // This cursor matches on the house number, street, type and locality, with the
                    // newest rows first.
                    rtsqlcddbcursor1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[5]
                    {
                        "select address_id,property_no,house_no_suffix,postcode,road_resp_code,road_type_code from sr_new_address    where house_number = ",
                        "    and upper (street_name)= upper (",
                        ")   and upper (type_name)= upper (",
                        ")   and upper (locality_name)= upper (",
                        ")   order by address_id desc "
                    }, new Sybase.PowerBuilder.IPBValue[4]
                    {
                        ls_house_no,
                        street_name,
                        street_type,
                        locality_name
                    }, c__traveller.GetCurrentApplication().sqlca);

                    if (rtsqlcddbcursor1 == null)
                    {
                        rtsqlcddbcursor1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[5]
                        {
                            "select address_id,property_no,house_no_suffix,postcode,road_resp_code,road_type_code from sr_new_address    where house_number = ",
                            "    and upper (street_name)= upper (",
                            ")   and upper (type_name)= upper (",
                            ")   and upper (locality_name)= upper (",
                            ")   order by address_id desc "
                        }, new Sybase.PowerBuilder.IPBValue[4]
                        {
                            ls_house_no,
                            street_name,
                            street_type,
                            locality_name
                        }, c__traveller.GetCurrentApplication().sqlca);
                    }

                    // The no-suffix cursor binds the normalised house number (empty when none was
                    // sent) together with the three names. It follows the same open, fetch and
                    // close sequence as the suffix cursor.
                    Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, rtsqlcddbcursor1);
                    Sybase.PowerBuilder.IPBValue[] datastore2;
                    Sybase.PowerBuilder.PBDataType[] dbobersults2;
                    do
                    {
                        // The array is rebuilt from the current locals before each fetch, as in
                        // the suffix loop, and its slot order matches the six cursor columns.
                        datastore2 = new Sybase.PowerBuilder.IPBValue[6];
                        datastore2[0] = lv_address_id;
                        datastore2[1] = ls_property_no;
                        datastore2[2] = ls_suffix;
                        datastore2[3] = ls_postcode;
                        datastore2[4] = ls_road_responsibility_cd;
                        datastore2[5] = ls_road_type_cd;
                        dbobersults2 = new Sybase.PowerBuilder.PBDataType[6];
                        dbobersults2[0] = Sybase.PowerBuilder.PBDataType.Long;
                        dbobersults2[1] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[2] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[3] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[4] = Sybase.PowerBuilder.PBDataType.String;
                        dbobersults2[5] = Sybase.PowerBuilder.PBDataType.String;
                        // This fetches the next row in descending address_id order. A successful
                        // fetch overwrites the suffix with the stored one, so an address found by
                        // number reports its stored suffix.
                        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, rtsqlcddbcursor1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[6]
                        {
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                        }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), dbobersults2, datastore2);
                        // The fetched row is copied into the locals. lv_address_id follows each
                        // row, so the returned id belongs to the row on which the loop stopped.
                        lv_address_id = (Sybase.PowerBuilder.PBLong)datastore2[0];
                        ls_property_no = (Sybase.PowerBuilder.PBString)datastore2[1];
                        ls_suffix = (Sybase.PowerBuilder.PBString)datastore2[2];
                        ls_postcode = (Sybase.PowerBuilder.PBString)datastore2[3];
                        ls_road_responsibility_cd = (Sybase.PowerBuilder.PBString)datastore2[4];
                        ls_road_type_cd = (Sybase.PowerBuilder.PBString)datastore2[5];
                        // The exit test is the same as in the suffix loop: a successful fetch with
                        // a non-null, non-empty property number.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) && (bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_property_no) | ls_property_no == new Sybase.PowerBuilder.PBString("")))
                        {
                            // The matching property number is also saved to lv_property_no. This
                            // keeps the same role as the saved value in the id path when the
                            // property search result is reconciled later.
                            lv_property_no = ls_property_no;
                            break;
                        }
                    } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));

                    // The cursor is closed after the loop, whether it ended on a match or on a
                    // nonzero SQLCode.
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, rtsqlcddbcursor1);
                }
            }
            // The house number is turned into a numeric value for the street-detail range query. A
            // null or empty value gives 0, and "12" gives 12.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_house_no) | ls_house_no == new Sybase.PowerBuilder.PBString("")))
            {
                ll_number = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            }
            else
            {
                ll_number = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)ls_house_no);
            }
            // When no suffix is known, the house number is placed in the suffix field. With house
            // "12" and an empty suffix, house_suffix is returned as "12".
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_suffix) | ls_suffix == new Sybase.PowerBuilder.PBString("")))
            {
                ls_suffix = ls_house_no;
            }
            Sybase.PowerBuilder.IPBValue[] datastore3 = new Sybase.PowerBuilder.IPBValue[1]{ ls_sys_property };
            // This single-row select reads sys_property from sr_parameters. The value decides
            // whether the property search may run, and it is also passed into that search.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[1]{ "select sys_property     from sr_parameters " }, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), null, datastore3, new Sybase.PowerBuilder.PBDataType[1]{ Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_sys_property = (Sybase.PowerBuilder.PBString)datastore3[0];
            // A null parameter is treated as empty, so the test below can compare plain strings.
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_sys_property))
            {
                ls_sys_property = new Sybase.PowerBuilder.PBString("");
            }
            // An empty or "S" sys_property turns the search off, whatever the caller passed in
            // search_property. Only other parameter values let the caller's flag take effect.
            if ((bool)(ls_sys_property == new Sybase.PowerBuilder.PBString("") | ls_sys_property == new Sybase.PowerBuilder.PBString("S")))
            {
                search_property = new Sybase.PowerBuilder.PBBoolean(false);
            }
            if ((bool)(search_property == new Sybase.PowerBuilder.PBBoolean(true)))
            {
                // The search object is created only when the search runs. It receives the caller's
                // house number, street, rewritten type and locality rather than the stored values.
                lnv_search = (c__nvo_name_search)CreateInstance(typeof(c__nvo_name_search));
                // The house number sent to the search comes from the caller's house_no argument.
                // It is converted with Long and cast to PBInt, so in the id path it can differ
                // from the stored house number.
                lstr_help_param.s_house_no = (Sybase.PowerBuilder.PBInt)Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)house_no);
                lstr_help_param.s_street = street_name;
                lstr_help_param.s_type = street_type;
                lstr_help_param.s_locality = locality_name;
                // of_get_property_no_2 returns a count of matching properties and one property
                // number. The result is cloned so that later changes stay local.
                lstr_return_prop = (c__st_rs_prop_retn)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)lnv_search.of_get_property_no_2(lstr_help_param, ls_sys_property));
                ls_prop_cnt = lstr_return_prop.s_count;
                ls_property_no = lstr_return_prop.s_ass_id;
                // When the search finds more than one property, the property number is cleared and
                // the summary reports that count with an empty property number.
                if ((bool)(ls_prop_cnt > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1)))
                {
                    ls_property_no = new Sybase.PowerBuilder.PBString("");
                }
                else
                {
                    // For a known address id, the property number saved from the stored row is
                    // used instead of the search result. With a search count of 0 and a stored
                    // property "P1", the summary returns "P1".
                    if ((bool)(address_id > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                    {
                        ls_property_no = lv_property_no;
                    }
                    else
                    {
                        if ((bool)(ls_property_no == new Sybase.PowerBuilder.PBString("") & (ls_sys_property == new Sybase.PowerBuilder.PBString("S") | ls_sys_property == new Sybase.PowerBuilder.PBString(""))))
                        {
                            ls_property_no = lv_property_no;
                        }
                    }
                    // A non-empty property number at this point forces the count to 1. This keeps
                    // property_count consistent when the saved value has replaced an empty search
                    // result.
                    if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_property_no) | ls_property_no == new Sybase.PowerBuilder.PBString("")))
                    {
                        ls_prop_cnt = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                    }
                }
                // The search's database status and message are copied into the summary only when
                // the search ran. The status is converted with Long.
                lstr_address.prop_db_status = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)lstr_return_prop.prop_db_status);
                lstr_address.prop_db_message = lstr_return_prop.prop_db_message;
            }
            // The street code comes from sr_unique_street, matched case-insensitively on the
            // working street name. If no row is found, the code stays at its initial value and the
            // street-detail lookup below is skipped.
            Sybase.PowerBuilder.IPBValue[] datastore4 = new Sybase.PowerBuilder.IPBValue[1]{ ls_street_code };
            // These lookups use the street, type and locality names held for the address. When the
            // address came from an id, these are the stored values; otherwise they are the
            // caller's, with the street type that may have been rewritten at line 132.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]{ "select street_code     from sr_unique_street    where upper (street_name)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[1]{ ls_street_name }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1]{ ls_street_name }, datastore4, new Sybase.PowerBuilder.PBDataType[1]{ Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_street_code = (Sybase.PowerBuilder.PBString)datastore4[0];
            Sybase.PowerBuilder.IPBValue[] datastore5 = new Sybase.PowerBuilder.IPBValue[1]{ ls_type_code };
            // The type code is matched against the working type name. In the search path this is
            // the caller's type, or the name it was resolved to, which is why street_type had to
            // hold a name by this point.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]{ "select type_code     from sr_street_type    where upper (type_name)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[1]{ ls_street_type }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[1]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1]{ ls_street_type }, datastore5, new Sybase.PowerBuilder.PBDataType[1]{ Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_type_code = (Sybase.PowerBuilder.PBString)datastore5[0];
            Sybase.PowerBuilder.IPBValue[] datastore6 = new Sybase.PowerBuilder.IPBValue[2]{ ls_locality_code, ls_locality_postcode };
            // The locality lookup returns both the locality code and the locality's postcode. The
            // postcode serves as a fallback for addresses that have none.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2]{ "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[1]{ ls_locality_name }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[2]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[1]{ ls_locality_name }, datastore6, new Sybase.PowerBuilder.PBDataType[2]{ Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_locality_code = (Sybase.PowerBuilder.PBString)datastore6[0];
            ls_locality_postcode = (Sybase.PowerBuilder.PBString)datastore6[1];
            // The locality postcode is used only when the address row supplied none, or when no
            // row was fetched at all.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_postcode) | ls_postcode == new Sybase.PowerBuilder.PBString("")))
            {
                ls_postcode = ls_locality_postcode;
            }
            // Road and area details are looked up only when all three codes are non-empty.
            // Otherwise the road responsibility, road type, group code and area name stay at their
            // initial values.
            if ((bool)(ls_street_code != new Sybase.PowerBuilder.PBString("") & ls_type_code != new Sybase.PowerBuilder.PBString("") & ls_locality_code != new Sybase.PowerBuilder.PBString("")))
            {
                // With no usable house number, the street-level row is used: the one whose four
                // range columns are all zero.
                if ((bool)(ll_number == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
                {
                    Sybase.PowerBuilder.IPBValue[] datastore7 = new Sybase.PowerBuilder.IPBValue[3]{ ls_road_type_in, ls_road_resp_in, ls_group_code };
                    // This single-row select reads road_type_code, road_resp_code and group_code
                    // for the street row that carries no number ranges.
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[4]
                    {
                        "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                        "    and type_code = ",
                        "    and locality_code = ",
                        "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 "
                    }, new Sybase.PowerBuilder.IPBValue[3]
                    {
                        ls_street_code,
                        ls_type_code,
                        ls_locality_code
                    }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[3]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[3]
                    {
                        ls_street_code,
                        ls_type_code,
                        ls_locality_code
                    }, datastore7, new Sybase.PowerBuilder.PBDataType[3]{ Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    ls_road_type_in = (Sybase.PowerBuilder.PBString)datastore7[0];
                    ls_road_resp_in = (Sybase.PowerBuilder.PBString)datastore7[1];
                    ls_group_code = (Sybase.PowerBuilder.PBString)datastore7[2];
                }
                else
                {
                    Sybase.PowerBuilder.IPBValue[] datastore8 = new Sybase.PowerBuilder.IPBValue[3]{ ls_road_type_in, ls_road_resp_in, ls_group_code };
                    // With a house number, the row is chosen by whether the number falls within
                    // either the odd or the even range. Parity is not checked: 14 matches a row
                    // with an odd range of 1 to 29 just as 15 does.
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[8]
                    {
                        "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                        "    and type_code = ",
                        "    and locality_code = ",
                        "    and ((",
                        " >= range_odd_low and ",
                        " <= range_odd_high)   or (",
                        " >= range_even_low and ",
                        " <= range_even_high))"
                    }, new Sybase.PowerBuilder.IPBValue[7]
                    {
                        ls_street_code,
                        ls_type_code,
                        ls_locality_code,
                        ll_number,
                        ll_number,
                        ll_number,
                        ll_number
                    }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[3]{ new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[7]
                    {
                        ls_street_code,
                        ls_type_code,
                        ls_locality_code,
                        ll_number,
                        ll_number,
                        ll_number,
                        ll_number
                    }, datastore8, new Sybase.PowerBuilder.PBDataType[3]{ Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    // The road codes read here come from sr_street_detail, not from the address
                    // row. The road codes fetched earlier from sr_new_address are not used for the
                    // descriptions below.
                    ls_road_type_in = (Sybase.PowerBuilder.PBString)datastore8[0];
                    ls_road_resp_in = (Sybase.PowerBuilder.PBString)datastore8[1];
                    ls_group_code = (Sybase.PowerBuilder.PBString)datastore8[2];
                }
                // The same request structure is reused for three code lookups, and only s_code_no
                // and s_key1 change between calls. Each description is copied out before
                // ls_code_desc is cleared for the next lookup.
                lstr_field_value.s_code_no = new Sybase.PowerBuilder.PBInt(15);
                lstr_field_value.s_key1 = ls_road_resp_in;
                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_field_value);
                ls_road_responsibility = ls_code_desc;
                ls_code_desc = new Sybase.PowerBuilder.PBString("");
                // The road type description is looked up with code number 14 and the road type
                // code from the street detail row.
                lstr_field_value.s_code_no = new Sybase.PowerBuilder.PBInt(14);
                lstr_field_value.s_key1 = ls_road_type_in;
                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_field_value);
                ls_road_type = ls_code_desc;
                ls_code_desc = new Sybase.PowerBuilder.PBString("");
                // The group code is looked up with code number 13. The raw group code is returned
                // as area_group and its description as area_name.
                lstr_field_value.s_code_no = new Sybase.PowerBuilder.PBInt(13);
                lstr_field_value.s_key1 = ls_group_code;
                ls_code_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_field_value);
                ls_area_desc = ls_code_desc;
            }
            // The id path returns the caller's id. The search path returns the id of the last row
            // the cursor fetched, which is the initial non-positive argument if no row was
            // fetched.
            lstr_address.address_id = lv_address_id;
            lstr_address.house_number = ls_house_no;
            lstr_address.house_suffix = ls_suffix;
            lstr_address.street_name = ls_street_name;
            lstr_address.street_type = ls_street_type;
            lstr_address.locality = ls_locality_name;
            // property_no holds the search result, the saved stored value, or an empty string when
            // the search found several properties. When the search did not run, it holds whatever
            // the earlier lookups left there.
            lstr_address.property_no = ls_property_no;
            lstr_address.postcode = ls_postcode;
            lstr_address.road_responsibility = ls_road_responsibility;
            lstr_address.road_type = ls_road_type;
            // The count is 1 when a property number was settled. Otherwise it is the search's own
            // count, or the initial value when the search did not run.
            lstr_address.property_count = ls_prop_cnt;
            lstr_address.area_group = ls_group_code;
            lstr_address.area_name = ls_area_desc;
            // Pos returns 0 when "database" does not occur in the login message. The comparison is
            // on the exact lowercase text.
            ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_message, new Sybase.PowerBuilder.PBString("database"));
            if ((bool)(ll_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                // Stop is called on the shared sqlca only when the login message lacks that text,
                // and only on the successful-login path, after all lookups are done.
                Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // The same summary instance is returned on both paths. On a failed login it carries only
        // the status and message; otherwise it carries every address field set above.
        return lstr_address;
    }
}
