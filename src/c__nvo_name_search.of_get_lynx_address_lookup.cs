/*
 * Resolves a property number into an address record, taking the address either from a remote
 * property lookup or from the local propertys, streets, localities and streettype tables. It then
 * maps the street name, street type and locality to codes in sr_unique_street, sr_street_type and
 * sr_locality. When all three code lookups succeed, it finds or creates a matching
 * sr_street_detail row and then checks for an existing address. When any lookup fails, it creates
 * the missing code rows and a new street detail row, committing or rolling back each insert on its
 * own. A successful street detail insert triggers a mail to the responsible officer, and the
 * codes, names, ids and house number text go into a freshly created record.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_name_search : PBNonVisualObject {
    /// <summary>
    /// Takes the property number as text and the request id, which is used only in the notification
    /// mail. Returns a new record, which stays unfilled when the local lookup finds no property. It
    /// may insert rows into four code tables as a side effect, so calling it is not read-only.
    /// </summary>
    [PBFunction("of_get_lynx_address_lookup", PBModifier.None, PBFunctionType.Function)]
    public virtual c__st_rs_assno_addr of_get_lynx_address_lookup(PBString a_input, PBLong a_req_id) {
        PBString ls_dirn = PBString.DefaultValue;
        PBString ls_left_loc = PBString.DefaultValue;
        PBString ls_property = PBString.DefaultValue;
        PBString ls_assno = PBString.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        PBString ls_hno_sep = PBString.DefaultValue;
        PBString ls_houseno_full = PBString.DefaultValue;
        PBString ls_hno_from = PBString.DefaultValue;
        PBString ls_loc_code = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_input = PBString.DefaultValue;
        PBString ls_input_unit = PBString.DefaultValue;
        PBString ls_input_no1 = PBString.DefaultValue;
        PBString ls_input_no2 = PBString.DefaultValue;
        PBString ls_input_no3 = PBString.DefaultValue;
        PBString ls_input_no4 = PBString.DefaultValue;
        PBString ls_input_no5 = PBString.DefaultValue;
        PBString ls_locality_othname = PBString.DefaultValue;
        PBString ls_addr_desc = PBString.DefaultValue;
        PBString ls_legal = PBString.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        PBLong ll_rtn = PBLong.DefaultValue;
        PBLong ll_street_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBLong ll_req_id = PBLong.DefaultValue;
        PBInt li_ctr = PBInt.DefaultValue;
        PBBoolean lb_add = PBBoolean.DefaultValue;
        // Three structures are created up front. mail_parms collects the notification fields.
        // addrrec is the record returned to the caller, and on the no-match path it is returned
        // untouched. addr only receives the cloned result of the remote lookup.
        c__st_rs_req_mail mail_parms = (c__st_rs_req_mail) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
        c__st_rs_assno_addr addrrec = (c__st_rs_assno_addr) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
        c__st_rs_assno_addr addr = (c__st_rs_assno_addr) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
        DBCursor d_02 = null;
        DBCursor d_03 = null;
        DBCursor d_04 = null;
        // Shows the hourglass cursor while the lookups and inserts run.
        Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(PBPointerValue.init(PBPointer.HourGlass));
        ls_input = a_input;
        // The numeric form of the input only seeds the first output slot of the local select, and
        // that slot is overwritten by the fetched property column.
        ll_rtn = PBSystemFunctions.Long(ls_input);
        ll_req_id = a_req_id;
        ls_locality_othname = "";
        // Only the exact value "Y" selects the remote lookup. Any other value, including null or
        // lowercase, falls through to the local SQL select.
        if ((istr_cloud_enabled == PBString.init("Y"))) {
            // The service result is cloned, and its fields are then copied into the same locals
            // that the local branch fills, so everything from the null checks onward treats both
            // sources alike. The house_full value taken here is later replaced by the value
            // rebuilt from the unit and number parts.
            addr = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_property_lookup(PBString.init("merit_user"), istr_prop_type, istr_cloud_url, ls_input));
            ls_input_no1 = addr.s_house_no;
            ls_houseno_full = addr.s_house_full;
            ls_postcode = addr.s_pcode;
            ls_property = addr.s_property_no;
            ls_assno = addr.s_assess_no;
            ls_addr_desc = addr.s_addr_desc;
            ls_legal = addr.s_legal_desc;
            ls_street_name = addr.s_street_name;
            ls_street_type = addr.s_street_type;
            ls_locality = addr.s_locality_name;
        } else {
            // The array holds the nine output bindings of the select below, in column order:
            // property, unit number, street number from, street number to, street name, street
            // type, locality, postcode and lot. The lot column ends up in ls_legal, and the
            // street-number-to column ends up in ls_input_no3.
            IPBValue[] slocal62 = new IPBValue[9]; // PBVariant[]
            slocal62[0] = ll_rtn; // PBLong
            slocal62[1] = ls_input_unit; // PBString
            slocal62[2] = ls_input_no1; // PBString
            slocal62[3] = ls_input_no3; // PBString
            slocal62[4] = ls_street_name; // PBString
            slocal62[5] = ls_street_type; // PBString
            slocal62[6] = ls_locality; // PBString
            slocal62[7] = ls_postcode; // PBString
            slocal62[8] = ls_legal; // PBString
            // This select runs on the object's own proptransobj transaction, not on the
            // application transaction used by every later statement, so its SQLCode must be read
            // from proptransobj. The input text is bound as the property key.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select a.property,a.unitno,a.streetnofrom,a.streetnoto,s.Name,t.Type,l.locality,l.postcode,a.lot     from propertys a,streets s,localities l,streettype t    where a.streetid = s.id and    s.type = t.id and    s.locality = l.id and    a.property = ", " "}
            , new IPBValue[1] {ls_input}
            ), new DBOutputVarInfo[9] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}
            ), new IPBValue[1] {ls_input}
            , slocal62, new PBDataType[9] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}
            , this.proptransobj);
            // The fetched values are copied back out of the binding array in the same order in
            // which they were bound.
            ll_rtn = (PBLong) slocal62[0];
            ls_input_unit = (PBString) slocal62[1];
            ls_input_no1 = (PBString) slocal62[2];
            ls_input_no3 = (PBString) slocal62[3];
            ls_street_name = (PBString) slocal62[4];
            ls_street_type = (PBString) slocal62[5];
            ls_locality = (PBString) slocal62[6];
            ls_postcode = (PBString) slocal62[7];
            ls_legal = (PBString) slocal62[8];
            // On a hit, the property number is the input itself and the assessment number is set
            // to empty, because this source has no such column.
            if ((this.proptransobj.SQLCode == new PBInt(0))) {
                ls_property = ls_input;
                ls_assno = "";
            } else {
                // On a miss, the user sees an information box and the still-empty addrrec is
                // returned early, so no code lookups or inserts happen.
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Lynx Address Input"), new PBString("No matching address found for ") + ls_input, new PBIconValue(PBIcon.Information));
                return addrrec;
            }
        }
        // The seven null checks turn null columns into empty strings. The later tests compare
        // against "" and the message text concatenates these values, so this has to run before
        // those steps. Postcode is not normalised here.
        if (PBSystemFunctions.IsNull(ls_input_unit) == (PBBoolean) (true)) {
            ls_input_unit = "";
        }
        if (PBSystemFunctions.IsNull(ls_input_no1) == (PBBoolean) (true)) {
            ls_input_no1 = "";
        }
        if (PBSystemFunctions.IsNull(ls_input_no3) == (PBBoolean) (true)) {
            ls_input_no3 = "";
        }
        if (PBSystemFunctions.IsNull(ls_street_name) == (PBBoolean) (true)) {
            ls_street_name = "";
        }
        if (PBSystemFunctions.IsNull(ls_street_type) == (PBBoolean) (true)) {
            ls_street_type = "";
        }
        if (PBSystemFunctions.IsNull(ls_locality) == (PBBoolean) (true)) {
            ls_locality = "";
        }
        if (PBSystemFunctions.IsNull(ls_legal) == (PBBoolean) (true)) {
            ls_legal = "";
        }
        // lb_add begins true and is cleared by any of the three code lookups below that does not
        // return SQLCode 0. It therefore stays true only when locality, street type and street
        // name all resolve to existing codes.
        lb_add = true;
        IPBValue[] slocal63 = new IPBValue[1]; // PBVariant[]
        slocal63[0] = ls_loc_code; // PBString
        // This looks up the locality code by exact locality name on the application transaction.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select locality_code  from sr_locality    where locality_name = ", " "}
        , new IPBValue[1] {ls_locality}
        ), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}
        ), new IPBValue[1] {ls_locality}
        , slocal63, new PBDataType[1] {PBDataType.String}
        , c__traveller.GetCurrentApplication().sqlca);
        ls_loc_code = (PBString) slocal63[0];
        if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
            lb_add = false;
        }
        // The street type text is normalised by the helper before the lookup. The normalised text
        // is also what ends up in the mail, in a new sr_street_type row and in the returned
        // record.
        ls_street_type = c__f_rs_get_str_type.f_rs_get_str_type(ls_street_type);
        IPBValue[] slocal64 = new IPBValue[1]; // PBVariant[]
        slocal64[0] = ls_type_code; // PBString
        // This looks up the street type code by the normalised type name.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select type_code  from sr_street_type    where type_name = ", " "}
        , new IPBValue[1] {ls_street_type}
        ), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}
        ), new IPBValue[1] {ls_street_type}
        , slocal64, new PBDataType[1] {PBDataType.String}
        , c__traveller.GetCurrentApplication().sqlca);
        ls_type_code = (PBString) slocal64[0];
        if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
            lb_add = false;
        }
        IPBValue[] slocal65 = new IPBValue[1]; // PBVariant[]
        slocal65[0] = ls_dirn; // PBString
        // This looks up the street code by exact street name. The resulting code is what the
        // street detail queries and inserts use as street_code.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select street_code  from sr_unique_street    where street_name = ", " "}
        , new IPBValue[1] {ls_street_name}
        ), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}
        ), new IPBValue[1] {ls_street_name}
        , slocal65, new PBDataType[1] {PBDataType.String}
        , c__traveller.GetCurrentApplication().sqlca);
        ls_dirn = (PBString) slocal65[0];
        if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
            lb_add = false;
        }
        // A non-empty unit number is written as a "unit/" prefix. For example, unit "3" gives
        // "3/", and no unit gives an empty prefix.
        if ((ls_input_unit != "")) {
            ls_hno_sep = ls_input_unit + "/";
        } else {
            ls_hno_sep = "";
        }
        // ls_input_no2 and ls_input_no5 are never assigned in this method, so only the from and to
        // numbers shape the text. With from "12" and to "14" the result is "12-14", and with no
        // "to" number it is just "12".
        if ((ls_input_no1 != "")) {
            if ((ls_input_no2 != "")) {
                ls_input_no2 = ls_input_no2 + " ";
            }
            if ((ls_input_no3 != "")) {
                ls_input_no4 = "-";
                if ((ls_input_no5 != "")) {
                    ls_input_no5 = ls_input_no5 + " ";
                }
            } else {
                ls_input_no4 = "";
            }
            ls_hno_from = ls_input_no1 + ls_input_no2 + ls_input_no4 + ls_input_no3 + ls_input_no5;
        } else {
            // With no street number, the house number becomes "0" and the address description
            // takes the lot text. This way a lot-only property still has a number to pass to the
            // street id lookup and some text to describe it.
            ls_hno_from = "";
            ls_input_no1 = "0";
            ls_addr_desc = ls_legal;
        }
        // Trim only strips the ends, so the separator space stays inside the text. For example,
        // "3/" plus "12-14" gives "3/ 12-14", while no unit gives "12-14".
        ls_houseno_full = PBSystemFunctions.Trim(ls_hno_sep + " " + ls_hno_from);
        if ((lb_add == true)) {
            // The helper gets the street code, type code, locality code, an empty ls_left_loc and
            // the house number. A result of 0 means no street segment was found by that route.
            ll_street_id = c__f_rs_get_street_id.f_rs_get_street_id(ls_dirn, ls_type_code, ls_loc_code, ls_left_loc, ls_input_no1);
            if ((ll_street_id == 0)) {
                ll_address_id = new PBInt(0);
                // This is a fallback search. An empty type code or locality code in the parameters
                // matches any row, and only the first fetched row is used. A fetch that does not
                // return SQLCode 0 resets the id to 0.
                d_02 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select street_id    from sr_street_detail    where street_code = ", "    and ((type_code = ", ")OR (", " = ''))   and ((locality_code = ", ")OR (", " = ''))"}
                , new IPBValue[5] {ls_dirn, ls_type_code, ls_type_code, ls_loc_code, ls_loc_code}
                , c__traveller.GetCurrentApplication().sqlca);
                if (d_02 == null) {
                    d_02 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select street_id    from sr_street_detail    where street_code = ", "    and ((type_code = ", ")OR (", " = ''))   and ((locality_code = ", ")OR (", " = ''))"}
                    , new IPBValue[5] {ls_dirn, ls_type_code, ls_type_code, ls_loc_code, ls_loc_code}
                    , c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, d_02);
                IPBValue[] slocal66 = new IPBValue[1]; // PBVariant[]
                slocal66[0] = ll_street_id; // PBLong
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, d_02, new DBStatement(new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1] {PBDataType.Long}, slocal66);
                ll_street_id = (PBLong) slocal66[0];
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
                    ll_street_id = new PBInt(0);
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, d_02);
            }
            // When no street detail matched at all, a new id is allocated and a segment is
            // inserted. It covers odd numbers 0 to 9999 and even numbers 0 to 9998, so any house
            // number fits until an officer narrows the ranges.
            if ((ll_street_id == 0)) {
                ll_street_id = c__f_rs_set_street_no.f_rs_set_street_no();
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_street_detail (street_id,street_code,type_code,locality_code,range_odd_low,range_odd_high,range_even_low,range_even_high,municip_code)   VALUES (", ",", ",", ",", ",0,9999,0,9998,", ")"}
                , new IPBValue[5] {ll_street_id, ls_dirn, ls_type_code, ls_loc_code, ls_loc_code}
                ), new IPBValue[5] {ll_street_id, ls_dirn, ls_type_code, ls_loc_code, ls_loc_code}
                , c__traveller.GetCurrentApplication().sqlca);
                // The mail is sent only after a committed insert. A failed insert is rolled back
                // silently, and the street id falls back to 0.
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    IPBValue[] slocal67 = new IPBValue[1]; // PBVariant[]
                    slocal67[0] = ls_officer; // PBString
                    // The responsible officer comes from the single sr_parameters select without a
                    // where clause, and that code addresses the mail.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_parameters "}
                    , null), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}
                    ), null
                    , slocal67, new PBDataType[1] {PBDataType.String}
                    , c__traveller.GetCurrentApplication().sqlca);
                    ls_officer = (PBString) slocal67[0];
                    mail_parms.s_officer_id = ls_officer;
                    mail_parms.s_req_id = a_req_id;
                    mail_parms.s_reason = "Street segment has been added";
                    // The message names the street, the normalised type and the locality, and asks
                    // for the house number ranges to be checked. The same text is built again in
                    // the creation branch below.
                    mail_parms.s_message = "A Street segment has been added for the following Street/Locality as it did not exist in Merit:\r\n" + "Street Address: " + ls_street_name + " " + ls_street_type + ", " + ls_locality + "\r\n" + "Please verify & check the street information in Administration->Address->Street Detail, in particular the low-high house number ranges.";
                    c__f_rs_send_mail.f_rs_send_mail(mail_parms);
                } else {
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    ll_street_id = new PBInt(0);
                }
            }
            // The address check runs only when a positive street id exists, which means a found
            // segment or a committed insert. Otherwise the address id stays 0, as set earlier or
            // by default.
            if ((ll_street_id > 0)) {
                ll_address_id = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_input_no1, ls_houseno_full, ls_street_name, ls_street_type, ls_locality);
            }
        } else {
            // This branch is reached when at least one code lookup failed. It creates only the
            // missing codes, then always inserts a new street detail row. The address id stays 0
            // here because no address check is made.
            ll_street_id = new PBInt(0);
            ll_address_id = new PBInt(0);
            // A new locality code is the first two characters of the locality name plus a
            // two-digit counter. The pattern matches codes that start with those characters, and
            // the descending order makes the first fetched row the highest one.
            if ((ls_loc_code == "")) {
                ls_left_loc = PBSystemFunctions.Mid(ls_locality, new PBInt(1), new PBInt(2)) + "%";
                d_03 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select locality_code    from sr_locality    where locality_code like ", "    order by locality_code desc "}
                , new IPBValue[1] {ls_left_loc}
                , c__traveller.GetCurrentApplication().sqlca);
                if (d_03 == null) {
                    d_03 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select locality_code    from sr_locality    where locality_code like ", "    order by locality_code desc "}
                    , new IPBValue[1] {ls_left_loc}
                    , c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, d_03);
                IPBValue[] slocal68 = new IPBValue[1]; // PBVariant[]
                slocal68[0] = ls_loc_code; // PBString
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, d_03, new DBStatement(new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1] {PBDataType.String}, slocal68);
                ls_loc_code = (PBString) slocal68[0];
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
                    // The counter is whatever follows the first two characters, plus one. For
                    // example, for locality "Smithton" with highest code "Sm07", the new code is
                    // "Sm08". When nothing matches, the new code is "Sm01".
                    li_ctr = PBSystemFunctions.Integer(PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_loc_code, new PBInt(3))));
                    li_ctr++;
                    ls_loc_code = PBSystemFunctions.Mid(ls_locality, new PBInt(1), new PBInt(2)) + PBSystemFunctions.String(li_ctr, "00");
                } else {
                    ls_loc_code = PBSystemFunctions.Mid(ls_locality, new PBInt(1), new PBInt(2)) + "01";
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, d_03);
                // The new locality row stores the name, postcode and an empty other_name. A failed
                // insert is rolled back and the generated code is still used for the street detail
                // row below.
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_locality (locality_code,locality_name,postcode,other_name)   VALUES (", ",", ",", ",", ")"}
                , new IPBValue[4] {ls_loc_code, ls_locality, ls_postcode, ls_locality_othname}
                ), new IPBValue[4] {ls_loc_code, ls_locality, ls_postcode, ls_locality_othname}
                , c__traveller.GetCurrentApplication().sqlca);
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                } else {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
            // Street codes are generated the same way from the first two characters of the street
            // name. For example, for "Main" with highest "Ma12", the new code is "Ma13", and with
            // no match it is "Ma01". The insert then adds that code with the street name.
            if ((ls_dirn == "")) {
                ls_left_loc = PBSystemFunctions.Mid(ls_street_name, new PBInt(1), new PBInt(2)) + "%";
                d_04 = new DBCursor("__DBVARPrefix_c3", new string[] {"   select street_code    from sr_unique_street    where street_code like ", "    order by street_code desc "}
                , new IPBValue[1] {ls_left_loc}
                , c__traveller.GetCurrentApplication().sqlca);
                if (d_04 == null) {
                    d_04 = new DBCursor("__DBVARPrefix_c3", new string[] {"   select street_code    from sr_unique_street    where street_code like ", "    order by street_code desc "}
                    , new IPBValue[1] {ls_left_loc}
                    , c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, d_04);
                IPBValue[] slocal69 = new IPBValue[1]; // PBVariant[]
                slocal69[0] = ls_dirn; // PBString
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, d_04, new DBStatement(new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1] {PBDataType.String}, slocal69);
                ls_dirn = (PBString) slocal69[0];
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
                    li_ctr = PBSystemFunctions.Integer(PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_dirn, new PBInt(3))));
                    li_ctr++;
                    ls_dirn = PBSystemFunctions.Mid(ls_street_name, new PBInt(1), new PBInt(2)) + PBSystemFunctions.String(li_ctr, "00");
                } else {
                    ls_dirn = PBSystemFunctions.Mid(ls_street_name, new PBInt(1), new PBInt(2)) + "01";
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, d_04);
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_unique_street (street_code,street_name)   VALUES (", ",", ")"}
                , new IPBValue[2] {ls_dirn, ls_street_name}
                ), new IPBValue[2] {ls_dirn, ls_street_name}
                , c__traveller.GetCurrentApplication().sqlca);
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                } else {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
            // A type name of up to six characters becomes its uppercase form, for example "Road"
            // gives "ROAD". Longer names are cut to their first six characters without
            // uppercasing, for example "Crescent" gives "Cresce".
            if ((ls_type_code == "")) {
                if ((PBSystemFunctions.Len(ls_street_type) <= new PBInt(6))) {
                    ls_type_code = PBSystemFunctions.Upper(ls_street_type);
                } else {
                    ls_type_code = PBSystemFunctions.Mid(ls_street_type, new PBInt(1), new PBInt(6));
                }
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_street_type (type_code,type_name)   VALUES (", ",", ")"}
                , new IPBValue[2] {ls_type_code, ls_street_type}
                ), new IPBValue[2] {ls_type_code, ls_street_type}
                , c__traveller.GetCurrentApplication().sqlca);
                if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                } else {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
            }
            // A street detail row is always inserted here, using whatever codes now exist, with
            // the same full default ranges as above. A failed insert is rolled back and the id
            // drops to 0, which suppresses the mail.
            ll_street_id = c__f_rs_set_street_no.f_rs_set_street_no();
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert INTO sr_street_detail (street_id,street_code,type_code,locality_code,range_odd_low,range_odd_high,   range_even_low,range_even_high,municip_code)   VALUES (", ",", ",", ",", ",0,9999,0,9998,", ")"}
            , new IPBValue[5] {ll_street_id, ls_dirn, ls_type_code, ls_loc_code, ls_loc_code}
            ), new IPBValue[5] {ll_street_id, ls_dirn, ls_type_code, ls_loc_code, ls_loc_code}
            , c__traveller.GetCurrentApplication().sqlca);
            if ((c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0))) {
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                ll_street_id = new PBInt(0);
            } else {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // The officer and message are prepared whether or not the insert succeeded. Only the
            // id check below decides whether the mail is sent.
            IPBValue[] slocal70 = new IPBValue[1]; // PBVariant[]
            slocal70[0] = ls_officer; // PBString
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_parameters "}
            , null), new DBOutputVarInfo[1] {new DBOutputVarInfo(false)}
            ), null
            , slocal70, new PBDataType[1] {PBDataType.String}
            , c__traveller.GetCurrentApplication().sqlca);
            ls_officer = (PBString) slocal70[0];
            mail_parms.s_officer_id = ls_officer;
            mail_parms.s_req_id = a_req_id;
            mail_parms.s_reason = "Street segment has been added";
            mail_parms.s_message = "A Street segment has been added for the following Street/Locality as it did not exist in Merit:\r\n" + "Street Address: " + ls_street_name + " " + ls_street_type + ", " + ls_locality + "\r\n" + "Please verify & check the street information in Administration->Address->Street Detail, in particular the low-high house number ranges.";
            if ((ll_street_id > 0)) {
                c__f_rs_send_mail.f_rs_send_mail(mail_parms);
            }
        }
        // The record carries codes, not names, in s_street, s_type and s_locality. The readable
        // names go in s_street_name, s_street_type and s_locality_name.
        addrrec.s_house_no = ls_input_no1;
        addrrec.s_house_full = ls_houseno_full;
        addrrec.s_street = ls_dirn;
        addrrec.s_type = ls_type_code;
        addrrec.s_locality = ls_loc_code;
        addrrec.s_pcode = ls_postcode;
        addrrec.s_property_no = ls_property;
        addrrec.s_assess_no = ls_assno;
        addrrec.s_street_id = ll_street_id;
        // The address id is non-zero only when the found-segment path ran the address check.
        addrrec.s_address_id = ll_address_id;
        addrrec.s_addr_desc = ls_addr_desc;
        addrrec.s_legal_desc = ls_legal;
        addrrec.s_street_name = ls_street_name;
        addrrec.s_street_type = ls_street_type;
        addrrec.s_locality_name = ls_locality;
        // The address counter is the property number converted to a long.
        addrrec.s_address_ctr = PBSystemFunctions.Long(ls_property);
        return addrrec;
    }
}
