using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject {

    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_cm_addrs", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void of_get_cm_addrs() {
        PBLong address_id = PBLong.DefaultValue;
        PBLong ll_cnt = PBLong.DefaultValue;
        PBLong ll_sql = PBLong.DefaultValue;
        PBLong ll_address_id = PBLong.DefaultValue;
        PBUnboundedLongArray lla_addressids = new PBUnboundedLongArray();
        PBLong ll_ret = PBLong.DefaultValue;
        PBLong ll_streetid = PBLong.DefaultValue;
        PBLong ll_suburbid = PBLong.DefaultValue;
        PBLong ll_len = PBLong.DefaultValue;
        PBString ls_prop_sr = PBString.DefaultValue;
        PBString ls_part1 = PBString.DefaultValue;
        PBString ls_part2 = PBString.DefaultValue;
        PBString ls_part3 = PBString.DefaultValue;
        PBString ls_part4 = PBString.DefaultValue;
        PBString ls_rtn = PBString.DefaultValue;
        PBString ls_sql = PBString.DefaultValue;
        PBString ls_streetnumber = PBString.DefaultValue;
        PBString ls_unitnumber = PBString.DefaultValue;
        PBString ls_propertyno = PBString.DefaultValue;
        PBString ls_sr_propertyno = PBString.DefaultValue;
        PBString ls_streetname = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_suburbname = PBString.DefaultValue;
        PBString ls_hashstr = PBString.DefaultValue;
        PBString ls_desc = PBString.DefaultValue;
        PBBoolean lb_casesuffix = PBBoolean.DefaultValue;
        c__search_details lst_search_det = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        DBCursor mycursor_find_lims_prop = null;
        IPBValue[] la_args;
        IPBValue[] la_values;

        if ((bool)(istr_property_sys != new PBString("M"))) {
        } else {      
            ls_prop_sr = new PBString("Property&Rating Address");

            // extract components from address
            ls_part1 = PBSystemFunctions.Trim(istr_part1);
            ls_part2 = PBSystemFunctions.Trim(istr_part2);
            ls_part3 = PBSystemFunctions.Trim(istr_part3);
            ls_part4 = PBSystemFunctions.Trim(istr_part4);
            
            address_id = PBSystemFunctions.Long(ls_part1);

            ls_rtn = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_part2) + PBSystemFunctions.Trim(ls_part3));

            //get the cursor for the propertyid's
            ls_sql = new PBString("Select PR_Property.PropertyID from PR_Property,  PR_Street where (");
            if ((bool)PBSystemFunctions.IsNumber(ls_part1)) {
                ls_sql = ls_sql + new PBString("PR_Property.StreetID = PR_Street.StreetID and PR_Property.PropertyNumber <> '' and PR_Property.StreetNumber = ?");
                if ((bool)(ls_part2 != new PBString(""))) {
                    ls_sql = ls_sql + new PBString(" and Upper(PR_Street.Name) like ?");
                    la_args = new IPBValue[] { ls_part1, new PBString("%") + PBSystemFunctions.Upper(ls_part2) + new PBString("%") };
                } else {
                    la_args = new IPBValue[] { ls_part1 };
                }
            } else {
                ls_sql = ls_sql + new PBString("PR_Property.StreetID = PR_Street.StreetID and PR_Property.PropertyNumber <> '' and Upper(PR_Street.Name) like ?");
                la_args = new IPBValue[] { new PBString("%") + PBSystemFunctions.Upper(ls_part1) + new PBString("%") };
            }

            ls_sql = ls_sql + new PBString(")");
            mycursor_find_lims_prop = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            PBSQL.Prepare(((PBSessionBase)PBSession.CurrentSession).rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, proptransobj);
            
            if ((object)mycursor_find_lims_prop == null) {
                mycursor_find_lims_prop = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            }

            PBSQL.OpenDynamically3(((PBSessionBase)PBSession.CurrentSession).rtthis, mycursor_find_lims_prop, new DBStatement("__DBVARPrefix_lc_mycursor"), la_args);
            ll_cnt = new PBInt(0);
            ll_sql = new PBInt(0);
            while ((bool)(ll_sql == new PBInt(0))) {
                la_values = new IPBValue[] { ll_address_id };
                PBSQL.Fetch(((PBSessionBase)PBSession.CurrentSession).rtthis, mycursor_find_lims_prop, new DBStatement(new[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new[] { PBDataType.Long }, la_values);
                ll_address_id = (PBLong)la_values[0];
                ll_sql = proptransobj.SQLCode;
                if ((bool)(ll_sql == new PBInt(0))) {
                    ll_cnt = ll_cnt + new PBInt(1);
                    if ((bool)(ll_cnt > il_limit)) {
                        ll_sql = new PBInt(1);
                    }

                    (lla_addressids)[((PBUnboundedArray)lla_addressids).Extend((int) ll_cnt)] = ll_address_id;
                }

            }
            PBSQL.Close(((PBSessionBase)PBSession.CurrentSession).rtthis, mycursor_find_lims_prop);

            // put together the address list
            ll_ret = PBSystemFunctions.UpperBound(lla_addressids);
            ll_cnt = new PBInt(0);
            while ((bool)(ll_cnt < ll_ret)) {
                ll_cnt = ll_cnt + new PBInt(1);
                ll_address_id = (PBLong)lla_addressids[ll_cnt];
                la_values = new IPBValue[] { ls_streetnumber , ls_unitnumber , ls_propertyno , ll_streetid , ll_suburbid };
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new[] { "select StreetNumber,UnitNumber,PropertyNumber,StreetID,SuburbID     from PR_Property    where PropertyID = ", "    " }, new IPBValue[] { ll_address_id }), new[] { new DBOutputVarInfo(false) , new DBOutputVarInfo(false) , new DBOutputVarInfo(false) , new DBOutputVarInfo(false) , new DBOutputVarInfo(false) }), new IPBValue[] { ll_address_id }, la_values, new PBDataType[] { PBDataType.String , PBDataType.String , PBDataType.String , PBDataType.Long , PBDataType.Long }, proptransobj);
                ls_streetnumber = (PBString)la_values[0];
                ls_unitnumber = (PBString)la_values[1];
                ls_propertyno = (PBString)la_values[2];
                ll_streetid = (PBLong)la_values[3];
                ll_suburbid = (PBLong)la_values[4];
                ll_sql = proptransobj.SQLCode;
                if ((bool)(ll_sql != new PBInt(0))) {
                    return;
                }

                la_values = new IPBValue[] { ls_sr_propertyno };
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new[] { "select property_no     from sr_new_address    where property_no = ", "    " }, new IPBValue[] { ls_propertyno }), new[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_propertyno }, la_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_sr_propertyno = (PBString)la_values[0];
                ll_sql = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_sql != new PBInt(0))) {
                    continue;
                }

                lb_casesuffix = this.of_isvalid_suffix(ls_streetnumber);
                if ((bool)(lb_casesuffix == new PBBoolean(true))) {
                    ls_unitnumber = ls_streetnumber;
                    ll_len = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unitnumber), new PBString("UNIT"));
                    if ((bool)(ll_len != new PBInt(0))) {
                        ls_streetnumber = PBSystemFunctions.Mid(ls_unitnumber, ll_len + new PBInt(4));
                    }

                    ll_len = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unitnumber), new PBString("C/-"));
                    if ((bool)(ll_len != new PBInt(0))) {
                        ls_streetnumber = PBSystemFunctions.Mid(ls_unitnumber, ll_len + new PBInt(3));
                    }

                    ll_len = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_unitnumber), new PBString("LOT"));
                    if ((bool)(ll_len != new PBInt(0))) {
                        ls_streetnumber = PBSystemFunctions.Mid(ls_unitnumber, ll_len + new PBInt(3));
                    }

                    if ((bool)(ls_streetnumber == new PBString(""))) {
                        ls_streetnumber = ls_unitnumber;
                    }

                }

                if ((bool)PBSystemFunctions.IsNull(ls_streetnumber)) {
                    ls_streetnumber = new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull(ls_unitnumber)) {
                    ls_unitnumber = new PBString("");
                }

                la_values = new IPBValue[] { ls_streetname };
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new[] { "select Name     from PR_Street    where StreetID = ", "    " }, new IPBValue[] { ll_streetid }), new[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_streetid }, la_values, new PBDataType[] { PBDataType.String }, proptransobj);
                ls_streetname = (PBString)la_values[0];
                ll_sql = proptransobj.SQLCode;
                if ((bool)PBSystemFunctions.IsNull(ls_streetname)) {
                    ls_streetname = new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull(ls_description)) {
                    ls_description = new PBString("");
                }

                la_values = new IPBValue[] { ls_suburbname };
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new[] { "select Name     from PR_Suburb    where SuburbID = ", "    " }, new IPBValue[] { ll_suburbid }), new[] { new DBOutputVarInfo(false) }), new IPBValue[] { ll_suburbid }, la_values, new PBDataType[] { PBDataType.String }, proptransobj);
                ls_suburbname = (PBString)la_values[0];
                ll_sql = proptransobj.SQLCode;
                if ((bool)PBSystemFunctions.IsNull(ls_suburbname)) {
                    ls_suburbname = new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull(ls_hashstr)) {
                    ls_hashstr = new PBString("");
                }

                lst_search_det.key_id = PBSystemFunctions.String(ll_address_id);
                lst_search_det.result_type = ls_prop_sr;
                lst_search_det.result_code = new PBString("praddress");
                if ((bool)(ls_streetnumber == ls_unitnumber)) {
                    ls_desc = ls_streetnumber;
                } else {
                    if ((bool)(ls_unitnumber != new PBString(""))) {
                        ls_desc = ls_unitnumber;
                    } else {
                        ls_desc = ls_streetnumber;
                    }

                }

                ls_desc = PBSystemFunctions.Trim(ls_desc + new PBString(" ") + ls_streetname);
                ls_desc = PBSystemFunctions.Trim(ls_desc + new PBString(" ") + ls_description);
                ls_desc = PBSystemFunctions.Trim(ls_desc + new PBString(" ") + ls_suburbname);
                ll_sql = PBSystemFunctions.Len(ls_desc);
                if ((bool)(ll_sql > new PBInt(100))) {
                    ls_desc = PBSystemFunctions.Mid(ls_desc, new PBInt(1), new PBInt(100));
                }

                lst_search_det.description = c__f_encode_base64_string.f_encode_base64_string(ls_desc);
                ll_streetid = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                ll_streetid = ll_streetid + new PBInt(1);
                (ist_search_list.search_dets)[((PBUnboundedArray)ist_search_list.search_dets).Extend((int) ll_streetid)] = (c__search_details)PBSystemFunctions.PBClone(lst_search_det);
            }
        }
    }


    [Sybase.PowerBuilder.PBFunctionAttribute("of_isvalid_suffix", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual PBBoolean of_isvalid_suffix(PBString suffix) {
        PBBoolean rtn = PBBoolean.DefaultValue;
        PBString ls_suffix = PBString.DefaultValue;
        PBString ls_no = PBString.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBLong li_len = PBLong.DefaultValue;
        
        rtn = new PBBoolean(false);
        ls_suffix = PBSystemFunctions.Upper(suffix);
        li_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("UNIT"));
        if ((bool)(li_pos != new PBInt(0))) {
            rtn = new PBBoolean(true);
        }

        li_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("FLAT"));
        if ((bool)(li_pos != new PBInt(0))) {
            rtn = new PBBoolean(true);
        }

        li_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("LEVEL"));
        if ((bool)(li_pos != new PBInt(0))) {
            rtn = new PBBoolean(true);
        }

        li_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("SHOP"));
        if ((bool)(li_pos != new PBInt(0))) {
            rtn = new PBBoolean(true);
        }

        li_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("LOT"));
        if ((bool)(li_pos != new PBInt(0))) {
            rtn = new PBBoolean(true);
        }

        li_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("/"));
        if ((bool)(li_pos != new PBInt(0))) {
            ls_no = PBSystemFunctions.Mid(ls_suffix, li_pos + new PBInt(1));
            if ((bool)PBSystemFunctions.IsNumber(ls_no)) {
                rtn = new PBBoolean(true);
                return rtn;
            }

            li_pos = PBSystemFunctions.Pos(ls_no, new PBString("-"));
            if ((bool)(li_pos != new PBInt(0))) {
                ls_no = PBSystemFunctions.Left(ls_no, li_pos - new PBInt(1));
                if ((bool)PBSystemFunctions.IsNumber(ls_no)) {
                    rtn = new PBBoolean(true);
                    return rtn;
                }

            }

        }

        li_pos = PBSystemFunctions.Pos(ls_suffix, new PBString("-"));
        if ((bool)(li_pos != new PBInt(0))) {
            ls_no = PBSystemFunctions.Left(ls_suffix, li_pos - new PBInt(1));
            if ((bool)PBSystemFunctions.IsNumber(ls_no)) {
                rtn = new PBBoolean(true);
                return rtn;
            }

        }

        if (!(bool)PBSystemFunctions.IsNumber(ls_suffix)) {
            li_len = PBSystemFunctions.Len(ls_suffix);
            ls_no = PBSystemFunctions.Left(ls_suffix, li_len - new PBInt(1));
            if ((bool)PBSystemFunctions.IsNumber(ls_no)) {
                rtn = new PBBoolean(true);
                return rtn;
            }

        }

        if ((bool)PBSystemFunctions.IsNumber(ls_suffix)) {
            rtn = new PBBoolean(true);
        }

        return rtn;
    }
}
