/*
 * Fills the address list DataWindow dw_addr_list with the addresses linked to the name in
 * il_name_ctr, appending one row per address after any rows already there. When istr_cloud_enabled
 * is "Y", the list comes from invo_zenlebex's rating-address call and each returned detail is
 * copied field by field into a new row. Otherwise a cursor over av_property, filtered on
 * owner_nar, is opened and read row by row. Each fetched record has its house number, range and
 * unit merged into one display string before being written. Both paths set order_no to 2 on every
 * row they add.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[Sybase.PowerBuilder.PBGroupAttribute("nvo_name_search", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_name_search : PBNonVisualObject {
    #region Functions
    [Sybase.PowerBuilder.PBFunctionAttribute("of_get_authority_addr_dets", PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual void of_get_authority_addr_dets() {
        PBLong i_house_number = PBLong.DefaultValue;
        PBLong i_rpt_number = PBLong.DefaultValue;
        PBLong row1 = PBLong.DefaultValue;
        PBLong i_counter = PBLong.DefaultValue;
        PBLong i_house_no_end = PBLong.DefaultValue;
        PBLong i_unit_no = PBLong.DefaultValue;
        PBLong i_property_no = PBLong.DefaultValue;
        PBString s_street_nar = PBString.DefaultValue;
        PBString s_street = PBString.DefaultValue;
        PBString s_type_name = PBString.DefaultValue;
        PBString s_locality = PBString.DefaultValue;
        PBString s_house_no = PBString.DefaultValue;
        PBString s_postcode = PBString.DefaultValue;
        PBString s_property_no = PBString.DefaultValue;
        PBString s_conf_ind = PBString.DefaultValue;
        PBString s_house_alpha = PBString.DefaultValue;
        PBString s_house_end_sfx = PBString.DefaultValue;
        PBString s_house_no_end = PBString.DefaultValue;
        // Created up front so adr_list is an object even when the web service is not called; in
        // that case the cloud branch reads this instance's prop_rating_dets.
        c__prop_rating_list adr_list = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
        DBCursor lc_owner_property = null;
        IPBValue[] prepareRetVals;
        //Switch to web service to retrieve all rating addresses 
        if ((istr_cloud_enabled == new PBString("Y"))) {
            // If invo_zenlebex is not valid, the call is skipped and adr_list stays the instance
            // created above.
            if ((PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(true))) {
                // PBClone gives adr_list its own copy of the returned list instead of sharing the
                // instance held by invo_zenlebex.
                adr_list = (c__prop_rating_list)PBSystemFunctions.PBClone((PBPowerObject)(invo_zenlebex.uf_get_prop_rating_address(il_name_ctr, istr_prop_type, istr_cloud_url, new PBString("merit_user"), istr_ra_data, istr_pt_data, istr_site)));
            }
            // An empty prop_rating_dets array has an upper bound of 0, so no rows are added.
            if ((PBSystemFunctions.UpperBound((PBAny)adr_list.prop_rating_dets) > (PBLong)new PBInt(0))) {
                // PowerBuilder arrays start at 1, so the loop runs from 1 up to and including the
                // upper bound.
                for (i_counter = (PBLong)new PBInt(1); (i_counter <= PBSystemFunctions.UpperBound((PBAny)adr_list.prop_rating_dets)); i_counter += (PBLong)1) {     //populate the address list data window
                    // InsertRow with 0 adds the row at the end and returns its row number, which
                    // every SetItem call below uses.
                    row1 = dw_addr_list.InsertRow((PBLong)new PBInt(0));
                    dw_addr_list.SetItem(row1, new PBString("house_number"), ((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).house_number);
                    // The service's house_suffix is stored directly in house_no_suffix; unlike the
                    // database path, no combined unit and range text is built here.
                    dw_addr_list.SetItem(row1, new PBString("house_no_suffix"), ((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).house_suffix);
                    dw_addr_list.SetItem(row1, new PBString("street_name"), ((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).street_name);
                    dw_addr_list.SetItem(row1, new PBString("type_name"), ((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).street_type);
                    dw_addr_list.SetItem(row1, new PBString("locality_name"), ((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).locality_name);
                    dw_addr_list.SetItem(row1, new PBString("postcode"), ((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).postcode);
                    dw_addr_list.SetItem(row1, new PBString("property_no"), ((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).property_no);
                    dw_addr_list.SetItem(row1, new PBString("address_ctr"), (PBAny)((c__prop_rating_details)((PBArray)adr_list.prop_rating_dets)[i_counter]).address_ctr);
                    // prop_name and prop_sys come from instance values, so every row from this
                    // call carries the same property system.
                    dw_addr_list.SetItem(row1, new PBString("prop_name"), istr_prop_sys_name);
                    dw_addr_list.SetItem(row1, new PBString("prop_sys"), istr_prop_type);
                    // address_id is set to the string "0" here, while the database path sets it to
                    // the integer 0.
                    dw_addr_list.SetItem(row1, new PBString("address_id"), new PBString("0"));
                    dw_addr_list.SetItem(row1, new PBString("order_no"), (PBAny)new PBInt(2));
                }	//end for
            }
        }	//end if
        else {
            // The SQL is held as fragments, and il_name_ctr is bound as the single value between
            // them, so owner_nar is matched against that name counter.
            string __DBVARPrefix__ = "__DBVARPrefix_c1";
            // The selected columns are fetched, in this order, into the ten variables listed in
            // prepareRetVals below; changing the column list means changing that array and the
            // type list together.
            string[] sqlfrag1 = new string[]{"   select distinct (parcel_number),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "
			};
            IPBValue[] vals1 = new IPBValue[1];
            vals1[0] = il_name_ctr;
            lc_owner_property = new DBCursor(__DBVARPrefix__, sqlfrag1, vals1, proptransobj);
            // If construction yields null, an identical cursor is built again with the same text
            // and bound value.
            if (lc_owner_property == null) {
                string __DBVARPrefix__1 = "__DBVARPrefix_c1";
                sqlfrag1 = new string[]{"   select distinct (parcel_number),house_number,house_alpha,house_end_number,house_end_alpha,unit_number,   street_name,street_type_desc,suburb,postcode    from av_property    where owner_nar = ", " "
				};
                IPBValue[] vals2 = new IPBValue[1];
                vals2[0] = il_name_ctr;
                lc_owner_property = new DBCursor(__DBVARPrefix__1, sqlfrag1, vals2, proptransobj);
            }	//Open the cursor
            // The cursor must be open before the first Fetch; it is closed only after the loop
            // ends.
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_owner_property);	//Loop through the results
            // Starting at 0 forces the first fetch; the loop then continues only while the last
            // fetch reported SQLCode 0.
            i_rpt_number = (PBLong)new PBInt(0);
            for (; (i_rpt_number == (PBLong)new PBInt(0)); ) {
                // The array is rebuilt on every pass, loaded with the current values, and Fetch
                // writes the new column values into it.
                prepareRetVals = new IPBValue[10];
                prepareRetVals[0] = i_property_no;
                prepareRetVals[1] = i_house_number;
                prepareRetVals[2] = s_house_alpha;
                prepareRetVals[3] = i_house_no_end;
                prepareRetVals[4] = s_house_end_sfx;
                prepareRetVals[5] = i_unit_no;
                prepareRetVals[6] = s_street;
                prepareRetVals[7] = s_type_name;
                prepareRetVals[8] = s_locality;
                prepareRetVals[9] = s_postcode;
                // The ten PBDataType entries must line up with the select list and with
                // prepareRetVals: Long for the numbers, String for alpha, street, type, suburb and
                // postcode.
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_owner_property, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, prepareRetVals);
                // The fetched values are copied back out of the array in the same positions they
                // were loaded.
                i_property_no = (PBLong)prepareRetVals[0];
                i_house_number = (PBLong)prepareRetVals[1];
                s_house_alpha = (PBString)prepareRetVals[2];
                i_house_no_end = (PBLong)prepareRetVals[3];
                s_house_end_sfx = (PBString)prepareRetVals[4];
                i_unit_no = (PBLong)prepareRetVals[5];
                s_street = (PBString)prepareRetVals[6];
                s_type_name = (PBString)prepareRetVals[7];
                s_locality = (PBString)prepareRetVals[8];
                s_postcode = (PBString)prepareRetVals[9];
                // SQLCode is read right after the fetch. A non-zero code, such as 100 when rows
                // run out, ends the loop without writing a row for that pass.
                i_rpt_number = proptransobj.SQLCode;
                if ((i_rpt_number == (PBLong)new PBInt(0))) {
                    // These are cleared for every record so text built for the previous address
                    // does not carry over.
                    s_street_nar = new PBString("");
                    s_house_no_end = new PBString("");
                    // A null house number gives an empty string. Otherwise the number and any
                    // alpha are joined, e.g. 12 and "A" give "12A".
                    if (PBSystemFunctions.IsNull((PBAny)(i_house_number))) {
                        s_house_no = new PBString("");
                    }
                    else {
                        s_house_no = PBSystemFunctions.String((PBAny)(i_house_number));
                        if ((!(PBSystemFunctions.IsNull((PBAny)(s_house_alpha)) | (s_house_alpha == new PBString(""))))) {
                            s_house_no = s_house_no + s_house_alpha;
                        }
                    }
                    // A null end number leaves s_house_no_end empty. The end suffix is still
                    // appended below, so a null end with suffix "B" gives "B".
                    if ((!PBSystemFunctions.IsNull((PBAny)(i_house_no_end)))) {
                        s_house_no_end = PBSystemFunctions.String((PBAny)(i_house_no_end));
                    }
                    if ((!(PBSystemFunctions.IsNull((PBAny)(s_house_end_sfx)) | (s_house_end_sfx == new PBString(""))))) {
                        s_house_no_end = s_house_no_end + s_house_end_sfx;
                    }
                    // A unit number is placed before the house number, e.g. unit 3 with house
                    // "12A" gives "3/12A".
                    if ((!PBSystemFunctions.IsNull((PBAny)(i_unit_no)))) {
                        s_street_nar = PBSystemFunctions.String((PBAny)(i_unit_no)) + new PBString("/") + s_house_no;
                    }
                    // With a range end present, it is joined with a dash. Example: "3/12A" and end
                    // 14 give "3/12A-14"; with no unit, "12A" and 14 give "12A-14".
                    if ((!(PBSystemFunctions.IsNull((PBAny)(s_house_no_end)) | (s_house_no_end == new PBString(""))))) {
                        if ((s_street_nar == new PBString(""))) {
                            s_street_nar = s_house_no;
                        }
                        s_street_nar = s_street_nar + new PBString("-") + s_house_no_end;
                    }
                    // If neither unit nor range was added, s_house_no is used as is, and may be
                    // empty. Otherwise the combined text is cut to its first 25 characters.
                    if ((PBSystemFunctions.IsNull((PBAny)(s_street_nar)) | (s_street_nar == new PBString("")))) {
                        s_street_nar = s_house_no;
                    }	//end if
                    else {
                        s_street_nar = PBSystemFunctions.Mid(s_street_nar, (PBLong)new PBInt(1), (PBLong)new PBInt(25));
                    }
                    // Nulls are turned into empty strings here so that Trim and WordCap below
                    // always receive a string.
                    if (PBSystemFunctions.IsNull((PBAny)(s_street))) {
                        s_street = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull((PBAny)(s_type_name))) {
                        s_type_name = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull((PBAny)(s_locality))) {
                        s_locality = new PBString("");
                    }
                    if (PBSystemFunctions.IsNull((PBAny)(s_postcode))) {
                        s_postcode = new PBString("");
                    }
                    s_street = PBSystemFunctions.Trim(s_street);
                    s_type_name = PBSystemFunctions.Trim(s_type_name);
                    s_locality = PBSystemFunctions.Trim(s_locality);
                    s_postcode = PBSystemFunctions.Trim(s_postcode);
                    // The property number is also written as a number to address_ctr below;
                    // property_no gets this string form.
                    s_property_no = PBSystemFunctions.String((PBAny)(i_property_no));
                    // WordCap capitalises the first letter of each word and lowercases the rest,
                    // e.g. "MAIN ST" becomes "Main St". Postcode is only trimmed.
                    s_street = PBSystemFunctions.WordCap(s_street);
                    s_type_name = PBSystemFunctions.WordCap(s_type_name);
                    s_locality = PBSystemFunctions.WordCap(s_locality);
                    // A new row is appended at the end, so each fetched address is
                    // written after the existing rows.
                    row1 = dw_addr_list.InsertRow((PBLong)new PBInt(0));	//populate the address list data window
                    ((PBExtObject)dw_addr_list.Object)[new PBString("house_number"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_house_no;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("house_no_suffix"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_street_nar;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("street_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_street;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("type_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_type_name;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("locality_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_locality;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("postcode"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_postcode;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("property_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_property_no;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("address_id"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)new PBInt(0);
                    ((PBExtObject)dw_addr_list.Object)[new PBString("address_ctr"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)i_property_no;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("conf_ind"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)s_conf_ind;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("prop_sys"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)new PBString("V");
                    ((PBExtObject)dw_addr_list.Object)[new PBString("prop_name"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)istr_prop_sys_name;
                    ((PBExtObject)dw_addr_list.Object)[new PBString("order_no"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{row1})] = (PBAny)new PBInt(2);
                }
            }
            // Closing here releases the cursor once a fetch has returned a non-zero SQLCode.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_owner_property);
        }   //end else
    }
    #endregion
}
