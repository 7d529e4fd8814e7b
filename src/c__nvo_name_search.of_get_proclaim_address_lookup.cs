/*
 * Turns a typed assessment or property number into a filled c__st_rs_assno_addr address structure,
 * creating missing street-register rows along the way. Source details come from invo_zenlebex when
 * istr_cloud_enabled is "Y". Otherwise they come from the nucproperty, nucaddress, nucstreet and
 * nuclocality tables through proptransobj, and the street name is split into a name and a type.
 * Both paths then look up locality, street type and unique street codes through the application's
 * sqlca and use them to find or insert an sr_street_detail row, committing each insert separately
 * and mailing the responsible officer when a segment is added. of_output_info and of_rtthis supply
 * the output descriptors and the session handle that every embedded SQL call here needs.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : PBNonVisualObject
{
    /// <summary>
    /// a_input is tried first as an assessment number and then as a property number; a_req_id is
    /// only copied into the notification mail. The method returns early with the freshly created,
    /// unfilled lstr_addr when the input matches nothing or a nucaddress or nucstreet row is
    /// missing. It returns early with only two fields set when the property type is TCR.
    /// </summary>
    [PBFunction("of_get_proclaim_address_lookup", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__st_rs_assno_addr of_get_proclaim_address_lookup(PBString a_input, PBLong a_req_id)
    {
        // ls_temp is reused: first as the remaining text while the street name is tokenised, then
        // as the LIKE prefix pattern when new locality or street codes are numbered, and it is
        // also passed to f_rs_get_street_id.
        PBString ls_temp = PBString.DefaultValue;
        // ls_search_clean collects the street-name tokens in slots 1..n; ls_search is never filled
        // and only serves to empty ls_search_clean before tokenising.
        PBUnboundedStringArray ls_search_clean = new PBUnboundedStringArray();
        PBUnboundedStringArray ls_search = new PBUnboundedStringArray();
        PBString ls_token = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_property = PBString.DefaultValue;
        PBString ls_detail = PBString.DefaultValue;
        PBString ls_unit_name = PBString.DefaultValue;
        PBString ls_asses = PBString.DefaultValue;
        PBString ls_house_no = PBString.DefaultValue;
        PBString ls_house_full = PBString.DefaultValue;
        PBString ls_unit_address = PBString.DefaultValue;
        PBString ls_house_address = PBString.DefaultValue;
        PBString ls_house_suffix = PBString.DefaultValue;
        PBString ls_house_to_suffix = PBString.DefaultValue;
        PBString ls_unit_no_suffix = PBString.DefaultValue;
        PBString ls_unit_to_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_locality_name = PBString.DefaultValue;
        PBString ls_pcode = PBString.DefaultValue;
        PBString ls_unique_street = PBString.DefaultValue;
        PBString ls_street_code = PBString.DefaultValue;
        PBString ls_locality_code = PBString.DefaultValue;
        PBString ls_other_name = PBString.DefaultValue;
        PBString ls_house_no_to = PBString.DefaultValue;
        PBString ls_unit_no = PBString.DefaultValue;
        PBString ls_unit_no_to = PBString.DefaultValue;
        PBString ls_range_sep = PBString.DefaultValue;
        PBString ls_street_suffix = PBString.DefaultValue;
        PBString ls_legal_address = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_nvo_name = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_address_detail = PBString.DefaultValue;
        PBString ls_search_search = PBString.DefaultValue;
        // ll_street_no is the street key read from nucaddress and used to join nucstreet to
        // nuclocality.
        PBLong ll_street_no = PBLong.DefaultValue;
        PBLong ll_house_no = PBLong.DefaultValue;
        PBLong ll_house_no_to = PBLong.DefaultValue;
        PBLong ll_unit_no = PBLong.DefaultValue;
        PBLong ll_unit_no_to = PBLong.DefaultValue;
        PBLong ll_street_id = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        // ll_found first holds the input as a number, then the resolved property number that keys
        // the nucaddress lookup.
        PBLong ll_found = PBLong.DefaultValue;
        PBLong ll_address_ctr = PBLong.DefaultValue;
        PBLong ll_req_id = PBLong.DefaultValue;
        PBLong ll_findx = PBLong.DefaultValue;
        PBInt li_pos = PBInt.DefaultValue;
        PBInt li_next = PBInt.DefaultValue;
        // lb_street ends the tokenising loop; lb_loop stays true only while all three code lookups
        // in sr_locality, sr_street_type and sr_unique_street succeed.
        PBBoolean lb_street = PBBoolean.DefaultValue;
        PBBoolean lb_loop = PBBoolean.DefaultValue;
        c__st_rs_req_mail lstr_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
        // lstr_addr is the result; on every early return the caller receives it exactly as created
        // here.
        c__st_rs_assno_addr lstr_addr = (c__st_rs_assno_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
        c__st_rs_assno_addr lstr_addr_prop = (c__st_rs_assno_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
        DBCursor	cursor_definition_1 = null;
        DBCursor	cursor_definition_2 = null;
        DBCursor	cursor_definition_3 = null;
        // Before each SQL call lv_out is loaded with the target variables in select-column order,
        // and afterwards each one is read back by position, because the values are returned
        // through the array and not through the variables themselves.
        IPBValue[] lv_out;

        Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue(PBPointer.HourGlass));

        /************************************************/
        /* Decode User Input                            */
        /************************************************/

        ls_detail = a_input;
        ll_found = PBSystemFunctions.Long(ls_detail);
        ll_req_id = a_req_id;
        ls_other_name = new PBString("");

        /* if cloud then get the property details from the cloud service */
        if(istr_cloud_enabled == new PBString("Y"))
        {
            // On this path every address field, including the street name and type, is taken as
            // the service returns it: no house or unit decoding and no street-name splitting
            // happen, and the type is only normalised at the shared lookups below.
            lstr_addr_prop = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_property_lookup(new PBString("merit_user"),istr_prop_type,istr_cloud_url,ls_detail));
            ls_house_no = lstr_addr_prop.s_house_no; 
            ls_house_full = lstr_addr_prop.s_house_full;
            ls_pcode = lstr_addr_prop.s_pcode;
            ls_property = lstr_addr_prop.s_property_no;
            ls_asses = lstr_addr_prop.s_assess_no;
            ls_legal_address = lstr_addr_prop.s_addr_desc;
            ls_nvo_name = lstr_addr_prop.s_legal_desc;
            ls_street_name = lstr_addr_prop.s_street_name;
            ls_street_type = lstr_addr_prop.s_street_type;
            ls_locality_name = lstr_addr_prop.s_locality_name;
            ll_address_ctr = lstr_addr_prop.s_address_ctr;

        } // end of if cloud
        else
        {
            // get property no if given assesment no

            lv_out = new IPBValue[] {ls_property, ls_type};
            // A non-zero SQLCode after this select (100 when no row matches, negative on error) is
            // what sends the input to the property-number lookup instead.
            PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select property_no,property_type_desc     from nucproperty    WHERE assessment_no = ", " "}, new IPBValue[] {ls_detail}), of_output_info(2)), new IPBValue[] {ls_detail}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String}, proptransobj);
            ls_property = (PBString)lv_out[0];
            ls_type = (PBString)lv_out[1];
            if(proptransobj.SQLCode == new PBLong(0))
            {
                ls_asses = ls_detail;
                // From here ll_found holds the property number, whichever lookup matched.
                ll_found = PBSystemFunctions.Long(ls_property);
            }
            else
            {
                // get assesment no if given property no
                /***************************************************/
                /* Properties that dont have assessments e.g CCS's */
                /* will return an assessment no of zero            */
                /* so need to reset to blank string to load data   */
                /* or legalised add wont display                   */
                /***************************************************/

                lv_out = new IPBValue[] {ls_property, ls_asses, ls_type};
                // The numeric ll_found is the key, and property_no is read back so that
                // ls_property holds the stored value rather than the raw input text.
                PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select property_no,assessment_no,property_type_desc     from nucproperty    WHERE property_no = ", " "}, new IPBValue[] {ll_found}), of_output_info(3)), new IPBValue[] {ll_found}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
                ls_property = (PBString)lv_out[0];
                ls_asses = (PBString)lv_out[1];
                ls_type = (PBString)lv_out[2];
                if(proptransobj.SQLCode == new PBLong(0))
                {
                    ll_found = PBSystemFunctions.Long(ls_property);
                    if(PBSystemFunctions.IsNull(ls_asses) == new PBBoolean(true))
                    {
                        ls_asses = new PBString("");
                    }
                }
                else
                {
                    // Neither an assessment nor a property number matched, so nothing further is
                    // looked up.
                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Proclaim Address Input"), new PBString("No matching address found for ") + ls_detail, new PBIconValue(PBIcon.Exclamation));
                    return lstr_addr;
                }
            }

            /* get address ctr and address detail */

            lv_out = new IPBValue[] {ll_address_ctr, ll_street_no, ll_house_no, ls_house_suffix, ll_house_no_to, ls_house_to_suffix, ls_unit_name, ll_unit_no, ls_unit_no_suffix, ll_unit_no_to, ls_unit_to_suffix, ls_address_detail};
            // Twelve output columns need of_output_info(12); the numeric columns are fetched as
            // Double and cast back to PBLong.
            PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select address_ctr,street_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,   unit_desc,unit_no,unit_no_suffix,unit_no_to,unit_no_to_suffix,address_detail     from nucaddress    WHERE property_no = ", " "}, new IPBValue[] {ll_found}), of_output_info(12)), new IPBValue[] {ll_found}, lv_out, new PBDataType[] {PBDataType.Double,PBDataType.Double,PBDataType.Double,PBDataType.String,PBDataType.Double,PBDataType.String,PBDataType.String,PBDataType.Double,PBDataType.String,PBDataType.Double,PBDataType.String,PBDataType.String}, proptransobj);
            ll_address_ctr = (PBLong)lv_out[0];
            ll_street_no = (PBLong)lv_out[1];
            ll_house_no = (PBLong)lv_out[2];
            ls_house_suffix = (PBString)lv_out[3];
            ll_house_no_to = (PBLong)lv_out[4];
            ls_house_to_suffix = (PBString)lv_out[5];
            ls_unit_name = (PBString)lv_out[6];
            ll_unit_no = (PBLong)lv_out[7];
            ls_unit_no_suffix = (PBString)lv_out[8];
            ll_unit_no_to = (PBLong)lv_out[9];
            ls_unit_to_suffix = (PBString)lv_out[10];
            ls_address_detail = (PBString)lv_out[11];

            if(proptransobj.SQLCode != new PBLong(0))
            {
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Proclaim Address Input"), new PBString("Error decoding Proclaim address. Unable to locate nucaddress entry - contact your system administrator"), new PBIconValue(PBIcon.Exclamation));
                return lstr_addr;
            }

            // Each null column is reset because the concatenations below would otherwise yield
            // null, since in PowerBuilder any null operand makes the whole concatenation null. A
            // null house number becomes 0, which the house-address step treats as having no house
            // number.
            if(PBSystemFunctions.IsNull(ls_address_detail) == new PBBoolean(true))
            {
                ls_address_detail = new PBString("");
            }

            if(PBSystemFunctions.IsNull(ll_house_no) == new PBBoolean(true))
            {
                ll_house_no = new PBLong(0);
            }

            if(PBSystemFunctions.IsNull(ls_house_suffix))
            {
                ls_house_suffix = new PBString("");
            }

            if(PBSystemFunctions.IsNull(ls_house_to_suffix))
            {
                ls_house_to_suffix = new PBString("");
            }

            if(PBSystemFunctions.IsNull(ls_unit_no_suffix))
            {
                ls_unit_no_suffix = new PBString("");
            }

            if(PBSystemFunctions.IsNull(ls_unit_to_suffix))
            {
                ls_unit_to_suffix = new PBString("");
            }

            if(PBSystemFunctions.IsNull(ls_unit_name))
            {
                ls_unit_name = new PBString("");
            }

            // The suffix is captured before the house-address step appends a trailing space to
            // ls_house_suffix, so s_street_suffix gets the bare value.
            ls_street_suffix = ls_house_suffix;

            // For a TCR property only the address detail and the property number are returned; no
            // street parsing or street-register work is done.
            if(ls_type == new PBString("TCR"))
            {
                // tenancy found so return data
                lstr_addr.s_addr_desc = ls_address_detail;
                lstr_addr.s_property_no = ls_property;
                return lstr_addr;
            }

            /************************************/
            /* Decode and Load sr_unique_street */
            /************************************/

            /* construct merit address from Proclaim street details 
               example: street name high park,type DR,locality Manor Lakes
               merit road name high park,street type DR,suburb manor
               NOTE - locality name may have included municipality name      */
            lv_out = new IPBValue[] {ls_street_name, ls_locality_name, ls_pcode};
            // Street name, locality name and postcode come from one join, keyed by the nucaddress
            // street number.
            PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select nucstreet.street_name,nuclocality.locality_name,nuclocality.postcode     from nucstreet,nuclocality    WHERE nucstreet.street_no = ", " and nucstreet.locality_ctr = nucLocality.locality_ctr    "}, new IPBValue[] {ll_street_no}), of_output_info(3)), new IPBValue[] {ll_street_no}, lv_out, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
            ls_street_name = (PBString)lv_out[0];
            ls_locality_name = (PBString)lv_out[1];
            ls_pcode = (PBString)lv_out[2];

            if(proptransobj.SQLCode != new PBLong(0))
            {
                Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Proclaim Address Input"), new PBString("Error decoding Proclaim address. Unable to locate nucstreet entry - contact your system administrator"), new PBIconValue(PBIcon.Exclamation));
                return lstr_addr;
            }

            /* split street name into street name and street type */

            lb_street = new PBBoolean(true);
            li_pos = new PBInt(0);
            ls_temp = ls_street_name;
            ls_search_clean.AssignFrom(ls_search);
            // Splits the street name on spaces into ls_search_clean[1..n]. f_get_token takes
            // ls_temp by reference and the loop treats an empty token as the end, so "HIGH PARK
            // DR" yields three entries.
            while(lb_street == new PBBoolean(true))
            {
                ls_token = c__f_get_token.f_get_token(ref ls_temp, new PBString(" "));
                if(ls_token == new PBString(""))
                {
                    lb_street = new PBBoolean(false);
                }
                else
                {
                    li_pos++;
                    ls_search_clean[ls_search_clean.Extend((int)li_pos)] = ls_token;
                }
            }
            // The token count picks the rule. One token is the whole name with type "-". A leading
            // THE keeps every token in the name with type "-". With three or four tokens, a
            // trailing EAST, WEST, NORTH or SOUTH joins the token before it as the type; otherwise
            // the last token is the type. A count of zero or more than four matches no branch,
            // which leaves ls_street_name as the full nucstreet name and ls_street_type unchanged.
            ll_findx = PBSystemFunctions.UpperBound(ls_search_clean);
            if(ll_findx == new PBLong(1))
            {
                ls_street_name = (PBString)ls_search_clean[new PBLong(1)];
                ls_street_type = new PBString("-");
            }
            else
            {
                if(ll_findx == new PBLong(2))
                {
                    // The check is on the upper-cased token, so "The Mall" gives name "The Mall"
                    // and type "-".
                    if(PBSystemFunctions.Upper((PBString)ls_search_clean[new PBLong(1)]) == new PBString("THE"))
                    {
                        ls_street_name = (PBString)ls_search_clean[new PBLong(1)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(2)];
                        ls_street_type = new PBString("-");
                    }
                    else
                    {
                        // Two tokens without THE split evenly, so "PARK LANE" gives name "PARK"
                        // and type "LANE".
                        ls_street_name = (PBString)ls_search_clean[new PBLong(1)];
                        ls_street_type = (PBString)ls_search_clean[new PBLong(2)];
                    }
                }
                else
                {
                    if(ll_findx == new PBLong(3))
                    {
                        if(PBSystemFunctions.Upper((PBString)ls_search_clean[new PBLong(1)]) == new PBString("THE"))
                        {
                            ls_street_name = (PBString)ls_search_clean[new PBLong(1)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(2)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(3)];
                            ls_street_type = new PBString("-");
                        }
                        else
                        {
                            ls_search_search = PBSystemFunctions.Upper((PBString)ls_search_clean[new PBLong(3)]);
                            // "MAIN ST NORTH" gives name "MAIN" and type "ST NORTH", while "HIGH
                            // PARK DR" gives name "HIGH PARK" and type "DR".
                            if(ls_search_search == new PBString("EAST") | ls_search_search == new PBString("WEST") | ls_search_search == new PBString("NORTH") | ls_search_search == new PBString("SOUTH"))
                            {
                                ls_street_name = (PBString)ls_search_clean[new PBLong(1)];
                                ls_street_type = (PBString)ls_search_clean[new PBLong(2)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(3)];
                            }
                            else
                            {
                                ls_street_name = (PBString)ls_search_clean[new PBLong(1)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(2)];
                                ls_street_type = (PBString)ls_search_clean[new PBLong(3)];
                            }
                        }
                    }
                    else
                    {
                        if(ll_findx == new PBLong(4))
                        {
                            if(PBSystemFunctions.Upper((PBString)ls_search_clean[new PBLong(1)]) == new PBString("THE"))
                            {
                                ls_street_name = (PBString)ls_search_clean[new PBLong(1)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(2)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(3)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(4)];
                                ls_street_type = new PBString("-");
                            }
                            else
                            {
                                ls_search_search = PBSystemFunctions.Upper((PBString)ls_search_clean[new PBLong(4)]);
                                // "OLD MILL RD EAST" gives name "OLD MILL" and type "RD EAST",
                                // while "NEW HIGH PARK DR" gives name "NEW HIGH PARK" and type
                                // "DR".
                                if(ls_search_search == new PBString("EAST") | ls_search_search == new PBString("WEST") | ls_search_search == new PBString("NORTH") | ls_search_search == new PBString("SOUTH"))
                                {
                                    ls_street_name = (PBString)ls_search_clean[new PBLong(1)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(2)];
                                    ls_street_type = (PBString)ls_search_clean[new PBLong(3)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(4)];
                                }
                                else
                                {
                                    ls_street_name = (PBString)ls_search_clean[new PBLong(1)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(2)] + new PBString(" ") + (PBString)ls_search_clean[new PBLong(3)];
                                    ls_street_type = (PBString)ls_search_clean[new PBLong(4)];
                                }
                            }
                        }
                    }
                }
            }

            /* get legal description of the property */

            ls_nvo_name = of_get_proclaim_legal_desc(ls_property);

            // The unit part is built only for a positive unit number, and each non-empty piece
            // gets a trailing space. Unit description "Unit", number 3 and upper number 4 give
            // "Unit 3-4".
            if(!PBSystemFunctions.IsNull(ll_unit_no) & ll_unit_no > new PBLong(0))
            {
                ls_unit_no = PBSystemFunctions.String(ll_unit_no);
                if(ls_unit_name != new PBString(""))
                {
                    ls_unit_name = ls_unit_name + new PBString(" ");
                }
                if(ls_unit_no_suffix != new PBString(""))
                {
                    ls_unit_no_suffix = ls_unit_no_suffix + new PBString(" ");
                }
                // The "-" separator and the upper number are added only when the upper number is
                // positive.
                if(!PBSystemFunctions.IsNull(ll_unit_no_to) & ll_unit_no_to > new PBLong(0))
                {
                    ls_range_sep = new PBString("-");
                    ls_unit_no_to = PBSystemFunctions.String(ll_unit_no_to);
                    if(ls_unit_to_suffix != new PBString(""))
                    {
                        ls_unit_to_suffix = ls_unit_to_suffix + new PBString(" ");
                    }
                }
                else
                {
                    ls_range_sep = new PBString("");
                }
                ls_unit_address = ls_unit_name + ls_unit_no + ls_unit_no_suffix + ls_range_sep + ls_unit_no_to + ls_unit_to_suffix;
            }
            else
            {
                ls_unit_address = new PBString("");
            }
            // The house part follows the same pattern: house 12 with upper number 14 and no
            // suffixes gives "12-14".
            if(!PBSystemFunctions.IsNull(ll_house_no) & ll_house_no > new PBLong(0))
            {
                ls_house_no = PBSystemFunctions.String(ll_house_no);
                if(ls_house_suffix != new PBString(""))
                {
                    ls_house_suffix = ls_house_suffix + new PBString(" ");
                }
                if(!PBSystemFunctions.IsNull(ll_house_no_to) & ll_house_no_to > new PBLong(0))
                {
                    ls_range_sep = new PBString("-");
                    ls_house_no_to = PBSystemFunctions.String(ll_house_no_to);
                    if(ls_house_to_suffix != new PBString(""))
                    {
                        ls_house_to_suffix = ls_house_to_suffix + new PBString(" ");
                    }
                }
                else
                {
                    ls_range_sep = new PBString("");
                }
                ls_house_address = ls_house_no + ls_house_suffix + ls_range_sep + ls_house_no_to + ls_house_to_suffix;
            }
            else
            {
                // Without a house number, ls_house_no becomes "0" and the legal description stands
                // in as the address description.
                ls_house_address = new PBString("");
                ls_house_no = new PBString("0");
                ls_legal_address = ls_nvo_name;
            }

            // Trim removes the joining space when either part is empty; the two examples above
            // combine to "Unit 3-4 12-14".
            ls_house_full = PBSystemFunctions.Trim(ls_unit_address + new PBString(" ") + ls_house_address);
        }
        /* end of non cloud condition */
        lb_loop = new PBBoolean(true);
        // From here both paths read and write the street register through the application's sqlca,
        // not through proptransobj.
        lv_out = new IPBValue[] {ls_locality_code};
        PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select locality_code  from sr_locality    where locality_name = ", " "}, new IPBValue[] {ls_locality_name}), of_output_info(1)), new IPBValue[] {ls_locality_name}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_locality_code = (PBString)lv_out[0];

        if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
        {
            lb_loop = new PBBoolean(false);
        }

        // f_rs_get_str_type's result is both the name looked up in sr_street_type and the value
        // returned in s_street_type.
        ls_street_type = c__f_rs_get_str_type.f_rs_get_str_type(ls_street_type);
        lv_out = new IPBValue[] {ls_street_code};
        PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select type_code  from sr_street_type    where type_name = ", " "}, new IPBValue[] {ls_street_type}), of_output_info(1)), new IPBValue[] {ls_street_type}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_street_code = (PBString)lv_out[0];

        if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
        {
            lb_loop = new PBBoolean(false);
        }

        lv_out = new IPBValue[] {ls_unique_street};
        // The unique street code is found by the parsed street name alone, without type or
        // locality.
        PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select street_code  from sr_unique_street    where street_name = ", " "}, new IPBValue[] {ls_street_name}), of_output_info(1)), new IPBValue[] {ls_street_name}, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_unique_street = (PBString)lv_out[0];

        if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
        {
            lb_loop = new PBBoolean(false);
        }

        // With all three codes known, an existing sr_street_detail row is sought or one is
        // created. Otherwise the branch below creates whichever codes are missing and always adds
        // a new segment.
        if (lb_loop == new PBBoolean(true))
        {
            // A result of 0 means f_rs_get_street_id found no segment, and that starts the cursor
            // lookup below.
            ll_street_id = c__f_rs_get_street_id.f_rs_get_street_id(ls_unique_street, ls_street_code, ls_locality_code, ls_temp, ls_house_no);

            /* get id from sr_street_detail using code,type,locality */

            if(ll_street_id == new PBLong(0))
            {
                ll_address_id = new PBLong(0);
                // An empty type or locality code makes its condition match any row, and only the
                // first fetched row is used.
                cursor_definition_1 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select street_id    from sr_street_detail    where street_code = ", "    and ((type_code = ", ")OR (", " = ''))   and ((locality_code = ", ")OR (", " = ''))"}, new IPBValue[] {ls_unique_street, ls_street_code, ls_street_code, ls_locality_code, ls_locality_code}, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(of_rtthis(), cursor_definition_1);
                lv_out = new IPBValue[] {ll_street_id};
                PBSQL.Fetch(of_rtthis(), cursor_definition_1, new DBStatement(of_output_info(1), DBFetchDirection.Next), new PBDataType[] {PBDataType.Double}, lv_out);
                ll_street_id = (PBLong)lv_out[0];

                // A failed or empty fetch leaves 0, so the insert below runs.
                if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
                {
                    ll_street_id = new PBLong(0);
                }
                PBSQL.Close(of_rtthis(), cursor_definition_1);
            }

            /* create sr_street_detail if it doesnt exist */

            if(ll_street_id == new PBLong(0))
            {
                // f_rs_set_street_no supplies the new id. The row is written with odd range 0 to
                // 9999 and even range 0 to 9998, and the locality code is bound twice so it also
                // fills municip_code.
                ll_street_id = c__f_rs_set_street_no.f_rs_set_street_no();
                PBSQL.Insert(of_rtthis(), new DBStatement(new string[] {"insert INTO sr_street_detail (street_id,street_code,type_code,locality_code,range_odd_low,range_odd_high,range_even_low,range_even_high,municip_code)   VALUES (", ",", ",", ",", ",0,9999,0,9998,", ")"}, new IPBValue[] {ll_street_id, ls_unique_street, ls_street_code, ls_locality_code, ls_locality_code}), new IPBValue[] {ll_street_id, ls_unique_street, ls_street_code, ls_locality_code, ls_locality_code}, c__traveller.GetCurrentApplication().sqlca);

                // The responsible officer is mailed only after a successful commit. A failed
                // insert is rolled back and ll_street_id falls back to 0.
                if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                {
                    PBSQL.Commit(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                    lv_out = new IPBValue[] {ls_responsible_code};
                    // The select has no WHERE clause; the first responsible_code it returns
                    // addresses the mail.
                    PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_parameters "}, null), of_output_info(1)), null, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                    ls_responsible_code = (PBString)lv_out[0];
                    lstr_mail.s_officer_id = ls_responsible_code;
                    lstr_mail.s_req_id = ll_req_id;
                    lstr_mail.s_reason = new PBString("Street segment has been added");
                    lstr_mail.s_message = new PBString("A Street segment has been added for the following Street/Locality as it did not exist in Merit:\r\n") + new PBString("Street Address: ") + ls_street_name + new PBString(" ") + ls_street_type + new PBString(", ") + ls_locality_name + new PBString("\r\n") + new PBString("Please verify & check the street information in Administration->Address->Street Detail, in particular the low-high house number ranges.");
                    c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
                }
                else
                {
                    PBSQL.Rollback(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                    ll_street_id = new PBLong(0);
                }
            }

            /* get address id for the street id and house details */

            if(ll_street_id > new PBLong(0))
            {
                ll_address_id = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_house_no, ls_house_full, ls_street_name, ls_street_type, ls_locality_name);
            }
        }
        else
        {
            // On this path no address id is sought, and the street id comes only from the insert
            // below.
            ll_street_id = new PBLong(0);
            ll_address_id = new PBLong(0);

            /* Load sr_locality if it doesnt exist */

            if(ls_locality_code == new PBString(""))
            {
                ls_temp = PBSystemFunctions.Mid(ls_locality_name, new PBLong(1), new PBLong(2)) + new PBString("%");

                // Descending order makes the first fetched code the highest one with that prefix.
                cursor_definition_2 = new DBCursor("__DBVARPrefix_c2", new string[] {"   select locality_code    from sr_locality    where locality_code like ", "    order by locality_code desc"}, new IPBValue[] {ls_temp}, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(of_rtthis(), cursor_definition_2);
                lv_out = new IPBValue[] {ls_locality_code};
                PBSQL.Fetch(of_rtthis(), cursor_definition_2, new DBStatement(of_output_info(1), DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lv_out);
                ls_locality_code = (PBString)lv_out[0];

                if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                {
                    // For "Manor Lakes" with highest code "Ma07", Mid from position 3 gives "07",
                    // which becomes 7 and then 8, and the result is "Ma08". With no match, the
                    // code below gives "Ma01".
                    li_next = PBSystemFunctions.Integer(PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_locality_code, new PBLong(3))));
                    li_next++;
                    ls_locality_code = PBSystemFunctions.Mid(ls_locality_name, new PBLong(1), new PBLong(2)) + PBSystemFunctions.String(li_next, new PBString("00"));
                }
                else
                {
                    ls_locality_code = PBSystemFunctions.Mid(ls_locality_name, new PBLong(1), new PBLong(2)) + new PBString("01");
                }
                PBSQL.Close(of_rtthis(), cursor_definition_2);
                // other_name is always the empty string set at the start. Each insert here commits
                // or rolls back on its own, and a failed insert still leaves the generated code in
                // the result.
                PBSQL.Insert(of_rtthis(), new DBStatement(new string[] {"insert INTO sr_locality (locality_code,locality_name,postcode,other_name)   VALUES (", ",", ",", ",", ")"}, new IPBValue[] {ls_locality_code, ls_locality_name, ls_pcode, ls_other_name}), new IPBValue[] {ls_locality_code, ls_locality_name, ls_pcode, ls_other_name}, c__traveller.GetCurrentApplication().sqlca);

                if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
                {
                    PBSQL.Rollback(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    PBSQL.Commit(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                }
            }

            /* Load unique street if it doesnt exist */

            if(ls_unique_street == new PBString(""))
            {
                // Unique street codes are numbered the same way: for "HIGH PARK" with highest code
                // "HI12", the new code is "HI13".
                ls_temp = PBSystemFunctions.Mid(ls_street_name, new PBLong(1), new PBLong(2)) + new PBString("%");

                cursor_definition_3 = new DBCursor("__DBVARPrefix_c3", new string[] {"   select street_code    from sr_unique_street    where street_code like ", "    order by street_code desc"}, new IPBValue[] {ls_temp}, c__traveller.GetCurrentApplication().sqlca);
                PBSQL.Open(of_rtthis(), cursor_definition_3);
                lv_out = new IPBValue[] {ls_unique_street};
                PBSQL.Fetch(of_rtthis(), cursor_definition_3, new DBStatement(of_output_info(1), DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, lv_out);
                ls_unique_street = (PBString)lv_out[0];

                if(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0))
                {
                    li_next = PBSystemFunctions.Integer(PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_unique_street, new PBLong(3))));
                    li_next++;
                    ls_unique_street = PBSystemFunctions.Mid(ls_street_name, new PBLong(1), new PBLong(2)) + PBSystemFunctions.String(li_next, new PBString("00"));
                }
                else
                {
                    ls_unique_street = PBSystemFunctions.Mid(ls_street_name, new PBLong(1), new PBLong(2)) + new PBString("01");
                }
                PBSQL.Close(of_rtthis(), cursor_definition_3);
                PBSQL.Insert(of_rtthis(), new DBStatement(new string[] {"insert INTO sr_unique_street (street_code,street_name)   VALUES (", ",", ")"}, new IPBValue[] {ls_unique_street, ls_street_name}), new IPBValue[] {ls_unique_street, ls_street_name}, c__traveller.GetCurrentApplication().sqlca);

                if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
                {
                    PBSQL.Rollback(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    PBSQL.Commit(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                }
            }

            /* Load street_type if it doesnt exist */

            if(ls_street_code == new PBString(""))
            {
                // Types of up to six characters are upper-cased whole, so "drive" becomes "DRIVE".
                // Longer types are cut to six characters without upper-casing, so "Boulevard"
                // becomes "Boulev".
                if(PBSystemFunctions.Len(ls_street_type) <= new PBLong(6))
                {
                    ls_street_code = PBSystemFunctions.Upper(ls_street_type);
                }
                else
                {
                    ls_street_code = PBSystemFunctions.Mid(ls_street_type, new PBLong(1), new PBLong(6));
                }
                PBSQL.Insert(of_rtthis(), new DBStatement(new string[] {"insert INTO sr_street_type (type_code,type_name)   VALUES (", ",", ")"}, new IPBValue[] {ls_street_code, ls_street_type}), new IPBValue[] {ls_street_code, ls_street_type}, c__traveller.GetCurrentApplication().sqlca);

                if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
                {
                    PBSQL.Rollback(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    PBSQL.Commit(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                }
            }

            /* create sr_street_detail */

            ll_street_id = c__f_rs_set_street_no.f_rs_set_street_no();
            // On this path a new segment is always inserted and the officer is mailed only when
            // the insert succeeds. The mail carries the caller's request id and sets no reason.
            PBSQL.Insert(of_rtthis(), new DBStatement(new string[] {"insert INTO sr_street_detail (street_id,street_code,type_code,locality_code,range_odd_low,range_odd_high,   range_even_low,range_even_high,municip_code)   VALUES (", ",", ",", ",", ",0,9999,0,9998,", ")"}, new IPBValue[] {ll_street_id, ls_unique_street, ls_street_code, ls_locality_code, ls_locality_code}), new IPBValue[] {ll_street_id, ls_unique_street, ls_street_code, ls_locality_code, ls_locality_code}, c__traveller.GetCurrentApplication().sqlca);

            // A failed insert resets the street id to 0, and that later suppresses the mail.
            if(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
            {
                PBSQL.Rollback(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
                ll_street_id = new PBLong(0);
            }
            else
            {
                PBSQL.Commit(of_rtthis(), c__traveller.GetCurrentApplication().sqlca);
            }
            // The officer and message are prepared whatever the insert outcome, but the mail is
            // only sent for a positive street id.
            lv_out = new IPBValue[] {ls_responsible_code};
            PBSQL.Select(of_rtthis(), new DBStatement(new DBStatement(new string[] {"select responsible_code     from sr_parameters "}, null), of_output_info(1)), null, lv_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_responsible_code = (PBString)lv_out[0];
            lstr_mail.s_officer_id = ls_responsible_code;
            lstr_mail.s_req_id = ll_req_id;
            lstr_mail.s_message = new PBString("A Street segment has been added for the following Street/Locality as it did not exist in Merit:\r\n") + new PBString("Street Address: ") + ls_street_name + new PBString(" ") + ls_street_type + new PBString(", ") + ls_locality_name + new PBString("\r\n") + new PBString("Please verify & check the street information in Administration->Address->Street Detail, in particular the low-high house number ranges.");
            if(ll_street_id > new PBLong(0))
            {
                c__f_rs_send_mail.f_rs_send_mail(lstr_mail);
            }
        }
        // The result holds codes from the street register (street, type, locality) next to the
        // descriptive names, so callers receive both forms.
        lstr_addr.s_house_no = ls_house_no;
        lstr_addr.s_house_full = ls_house_full;
        lstr_addr.s_street = ls_unique_street;
        lstr_addr.s_type = ls_street_code;
        lstr_addr.s_locality = ls_locality_code;
        lstr_addr.s_pcode = ls_pcode;
        lstr_addr.s_property_no = ls_property;
        lstr_addr.s_assess_no = ls_asses;
        lstr_addr.s_street_id = ll_street_id;
        lstr_addr.s_address_id = ll_address_id;
        lstr_addr.s_addr_desc = ls_legal_address;
        lstr_addr.s_legal_desc = ls_nvo_name;
        lstr_addr.s_street_name = ls_street_name;
        lstr_addr.s_street_type = ls_street_type;
        lstr_addr.s_locality_name = ls_locality_name;
        lstr_addr.s_address_ctr = ll_address_ctr;

        // Only a positive unit number is stored as text; any other value is returned as an empty
        // string.
        if(ll_unit_no > new PBLong(0))
        {
            lstr_addr.s_unit_no = PBSystemFunctions.String(ll_unit_no);
        }
        else
        {
            lstr_addr.s_unit_no = new PBString("");
        }

        lstr_addr.s_street_suffix = ls_street_suffix;

        return lstr_addr;
    }

    /// <summary>
    /// Builds the output-variable descriptors an embedded select or fetch needs. ai_count must
    /// equal the number of columns read, for example 12 for the nucaddress select.
    /// </summary>
    private DBOutputVarInfo[] of_output_info(int ai_count)
    {
        DBOutputVarInfo[] lv_info = new DBOutputVarInfo[ai_count];
        for (int li_ctr = 0; li_ctr < ai_count; li_ctr++)
        {
            lv_info[li_ctr] = new DBOutputVarInfo(false);
        }
        return lv_info;
    }

    /// <summary>
    /// Returns the current session's rtthis handle, which every PBSQL call in this method passes as
    /// its first argument.
    /// </summary>
    private IntPtr of_rtthis()
    {
        return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
    }

}
