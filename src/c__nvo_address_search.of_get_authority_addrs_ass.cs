/*
 * Searches the property system's address table for parcels that match whatever house number,
 * street, suffix, street type and locality filters are set on the object, and appends one display
 * row per matching parcel to dw_addr_list. Work happens only when istr_property_sys is "W".
 * Matching parcel numbers are first collected in full through a dynamic cursor on proptransobj.
 * Only after that cursor is closed does each parcel get a second pass that looks up its address
 * fields and assessment number, tidies them and writes them into a new list row.
 */
using System;
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_address_search : PBNonVisualObject 
{
    [PBFunction("of_get_authority_addrs_ass", PBModifier.None, PBFunctionType.Function)]
    public virtual void of_get_authority_addrs_ass()
    {
        // Local variable declarations
        PBLong ll_rows = PBLong.DefaultValue;
        PBLong ll_sql = PBLong.DefaultValue;
        PBLong ll_parcel = PBLong.DefaultValue;
        // Despite its name, this array holds parcel numbers collected by the first cursor, stored
        // from index 1 upward.
        PBUnboundedLongArray ll_house_nr = new PBUnboundedLongArray();
        PBLong ll_upper = PBLong.DefaultValue;
        PBLong ll_prop_sys = PBLong.DefaultValue;
        PBLong ll_house_number = PBLong.DefaultValue;
        PBLong ll_f_ctr = PBLong.DefaultValue;
        PBLong ll_new = PBLong.DefaultValue;
        PBString ls_prop_sys = PBString.DefaultValue;
        PBString ls_sqlselect = PBString.DefaultValue;
        PBString ls_suffix = PBString.DefaultValue;
        PBString ls_house_number = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_sqlwhere = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_certno = PBString.DefaultValue;
        PBString ls_addr = PBString.DefaultValue;
        
        // The search-details instance is created fresh on each call and is filled in per parcel
        // further down.
        c__search_details istr_search_details = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        
        DBCursor lc_mycursor = null;
        DBCursor lc_c2 = null;
        List<IPBValue> lv_params = new List<IPBValue>();
        IPBValue[] lv_fetch;
        IPBValue[] lv_select;
        
        // Any other property-system value leaves the method with no query run and no rows added.
        if ((istr_property_sys == "W"))
        {
            ls_sqlselect = "Select av_prop_address.parcel_number from av_prop_address " +
            "where av_prop_address.parcel_number > 0";
            // Each filter below is added only when its field is neither null nor empty. The
            // lv_params entries must be added in the same order as the ? markers they bind to,
            // because the parameters are bound by position.
            if (!(PBSystemFunctions.IsNull(istr_house_no) || (istr_house_no == "")))
            {
                // The one house-number value is added twice, once for each marker, so a parcel
                // matches on either its start or its end house number.
                ls_sqlwhere += "and (av_prop_address.house_number = ? or av_prop_address.house_end_number = ?) ";
                lv_params.Add(istr_house_no);
                lv_params.Add(istr_house_no);
            }
            
            if (!(PBSystemFunctions.IsNull(istr_street) || (istr_street == "")))
            {
                ls_sqlwhere += "and Upper(av_prop_address.street_name) like ? ";
                // The input is uppercased and wrapped in % wildcards, which gives a
                // case-insensitive contains match; for example "smith" becomes "%SMITH%" and
                // matches "Smithfield". The suffix, street-type and locality filters below work
                // the same way.
                lv_params.Add(new PBString("%") + PBSystemFunctions.Upper(istr_street) + new PBString("%"));
            }
            
            if (!(PBSystemFunctions.IsNull(istr_suffix) || (istr_suffix == "")))
            {
                ls_sqlwhere += "and Upper(av_prop_address.formatted_house_number) like ? ";
                lv_params.Add(new PBString("%") + PBSystemFunctions.Upper(istr_suffix) + new PBString("%"));
            }
            
            if (!(PBSystemFunctions.IsNull(istr_street_type) || (istr_street_type == "")))
            {
                ls_sqlwhere += "and Upper(av_prop_address.street_type_desc) like ? ";
                lv_params.Add(new PBString("%") + PBSystemFunctions.Upper(istr_street_type) + new PBString("%"));
            }
            
            if (!(PBSystemFunctions.IsNull(istr_locality) || (istr_locality == "")))
            {
                ls_sqlwhere += "and Upper(av_prop_address.suburb) like ? ";
                lv_params.Add(new PBString("%") + PBSystemFunctions.Upper(istr_locality) + new PBString("%"));
            }
            
            ls_sqlselect += ls_sqlwhere;
            
            lc_mycursor = new DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            
            PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sqlselect.Value, proptransobj);
            
            // When no filter was set, null is passed instead of an empty array, so the statement
            // opens with no bound values.
            PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement("__DBVARPrefix_lc_mycursor"), lv_params.Count > 0 ? lv_params.ToArray() : null);
            ll_rows = (PBLong)new PBInt(0);
            ll_sql = (PBLong)new PBInt(0);
            
            // The loop stops at the first non-zero SQLCode. A fetch error ends collection in the
            // same way as running out of rows, and both cases go on to process the parcels
            // gathered so far.
            while ((ll_sql == (PBLong)new PBInt(0)))
            {
                lv_fetch = new IPBValue[]{ll_parcel};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lv_fetch);
                ll_parcel = (PBLong)lv_fetch[0];
                ll_sql = proptransobj.SQLCode;
                if ((ll_sql == (PBLong)new PBInt(0)))
                {
                    // Extend grows the array to the new count, so the first parcel lands at index
                    // 1, the second at 2, and so on.
                    ll_rows += (PBLong)new PBInt(1);
                    ((PBArray)ll_house_nr)[ll_house_nr.Extend((int)(ll_rows))] = ll_parcel;
                }
            }
            PBSQL.Close(PBSession.CurrentSession.rtthis, lc_mycursor);
            
            // UpperBound is 0 when nothing matched, so the loop below does not run and the list is
            // left unchanged.
            ll_upper = PBSystemFunctions.UpperBound(ll_house_nr);
            ll_rows = (PBLong)new PBInt(0);
            
            // The counter is reused as a 1-based index: it is incremented before the read and so
            // covers 1 through ll_upper.
            while ((ll_rows < ll_upper))
            {
                ll_rows += (PBLong)new PBInt(1);
                ll_prop_sys = (PBLong)(((PBArray)ll_house_nr)[ll_rows]);
                // Both values are reset so that nothing from the previous parcel is carried into
                // this select's output slots.
                ls_house_number = "";
                ls_suffix = "";
                lv_select = new IPBValue[]{ll_house_number, ls_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode};
                // The parcel number is bound into the single-row select. Its six output columns
                // map by position onto lv_select and are copied back out immediately after the
                // call.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(
                        new DBStatement(new string[]{"select house_number,formatted_house_number,street_name,street_type_desc,suburb,postcode     from av_prop_address    where parcel_number = ", " "}, new IPBValue[]{ll_prop_sys}),
                        new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}),
                    new IPBValue[]{ll_prop_sys},
                    lv_select,
                    new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String},
                    proptransobj);
                ll_house_number = (PBLong)lv_select[0];
                ls_suffix = (PBString)lv_select[1];
                ls_street_name = (PBString)lv_select[2];
                ls_street_type = (PBString)lv_select[3];
                ls_locality = (PBString)lv_select[4];
                ls_postcode = (PBString)lv_select[5];
                
                ll_sql = proptransobj.SQLCode;
                // If a parcel's address cannot be read, the whole method returns at once. Rows
                // already appended for earlier parcels stay in dw_addr_list, and any later parcels
                // are skipped.
                if ((ll_sql != (PBLong)new PBInt(0)))
                {
                    return;
                }
                // A new cursor is built for each parcel, and only its first assessment row is
                // fetched. That value becomes both the displayed property number and address_ctr.
                lc_c2 = new DBCursor("__DBVARPrefix_c2", new string[]{"select assessment from av_property where parcel_number = ", " "}, new IPBValue[]{ll_prop_sys}, proptransobj);
                
                PBSQL.Open(PBSession.CurrentSession.rtthis, lc_c2);
                lv_fetch = new IPBValue[]{ll_f_ctr};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, lc_c2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lv_fetch);
                ll_f_ctr = (PBLong)lv_fetch[0];
                // The cursor is closed before the early return so that it is not left open. As
                // with the address select, a failure here stops processing of all remaining
                // parcels.
                if ((proptransobj.SQLCode != (PBLong)new PBInt(0)))
                {
                    PBSQL.Close(PBSession.CurrentSession.rtthis, lc_c2);
                    return;
                }
                PBSQL.Close(PBSession.CurrentSession.rtthis, lc_c2);
                
                // String of a null house number gives null, which is replaced with an empty string
                // so that the comparisons and assignments below never see null.
                ls_house_number = PBSystemFunctions.String(ll_house_number);
                if (PBSystemFunctions.IsNull(ls_house_number))
                {
                    ls_house_number = "";
                }
                
                if (PBSystemFunctions.IsNull(ls_suffix))
                {
                    ls_suffix = "";
                }
                
                // Only the first 25 characters of the formatted house number are kept; a shorter
                // value passes through unchanged.
                ls_suffix = PBSystemFunctions.Mid(ls_suffix, (PBLong)new PBInt(1), (PBLong)new PBInt(25));
                if (PBSystemFunctions.IsNull(ls_street_name))
                {
                    ls_street_name = "";
                }
                
                if (PBSystemFunctions.IsNull(ls_locality))
                {
                    ls_locality = "";
                }
                
                if (PBSystemFunctions.IsNull(ls_street_type))
                {
                    ls_street_type = "";
                }
                
                if (PBSystemFunctions.IsNull(ls_postcode))
                {
                    ls_postcode = "";
                }
                
                // The parcel number is stored as text for the search-details key.
                istr_search_details.key_id = PBSystemFunctions.String(ll_prop_sys);
                istr_search_details.result_type = ls_prop_sys;
                istr_search_details.result_code = "praddress";
                // Picks the number to show. If formatted and plain are equal (12 and "12"), the
                // plain one is used. If they differ and the formatted one is set (12 and "12A"),
                // the formatted one is used. If the formatted one is empty, it falls back to the
                // plain number "12".
                if ((ls_house_number == ls_suffix))
                {
                    ls_addr = ls_house_number;
                }
                else if ((ls_suffix != ""))
                {
                    ls_addr = ls_suffix;
                }
                else
                {
                    ls_addr = ls_house_number;
                }
                
                if (PBSystemFunctions.IsNull(ls_street_name))
                {
                    ls_street_name = "";
                }
                
                if (PBSystemFunctions.IsNull(ls_street_type))
                {
                    ls_street_type = "";
                }
                
                if (PBSystemFunctions.IsNull(ls_locality))
                {
                    ls_locality = "";
                }
                
                if (PBSystemFunctions.IsNull(ls_postcode))
                {
                    ls_postcode = "";
                }
                
                // Trimming comes before WordCap, so surrounding spaces from the database columns
                // do not reach the list.
                ls_street_name = PBSystemFunctions.Trim(ls_street_name);
                ls_street_type = PBSystemFunctions.Trim(ls_street_type);
                ls_locality = PBSystemFunctions.Trim(ls_locality);
                ls_postcode = PBSystemFunctions.Trim(ls_postcode);
                // The assessment number is turned into text here for the property_no column, while
                // the numeric value itself goes into address_ctr.
                ls_certno = PBSystemFunctions.String(ll_f_ctr);
                // WordCap turns stored uppercase text such as "MAIN STREET" into "Main Street".
                // The postcode is trimmed but left uncapitalised.
                ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
                ls_street_type = PBSystemFunctions.WordCap(ls_street_type);
                ls_locality = PBSystemFunctions.WordCap(ls_locality);
                // The row is inserted at the end of the list, which makes each new row follow the
                // rows already in the list.
                ll_new = dw_addr_list.InsertRow((PBLong)new PBInt(0));
                ((PBExtObject)dw_addr_list.Object)["house_number", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ls_house_number;
                ((PBExtObject)dw_addr_list.Object)["house_no_suffix", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ls_suffix;
                ((PBExtObject)dw_addr_list.Object)["street_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ls_street_name;
                ((PBExtObject)dw_addr_list.Object)["type_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ls_street_type;
                ((PBExtObject)dw_addr_list.Object)["locality_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ls_locality;
                ((PBExtObject)dw_addr_list.Object)["postcode", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ls_postcode;
                ((PBExtObject)dw_addr_list.Object)["property_no", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ls_certno;
                ((PBExtObject)dw_addr_list.Object)["address_id", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = new PBInt(0);
                ((PBExtObject)dw_addr_list.Object)["address_ctr", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = ll_f_ctr;
                ((PBExtObject)dw_addr_list.Object)["prop_sys", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = "W";
                ((PBExtObject)dw_addr_list.Object)["prop_name", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = istr_prop_sys_name;
                ((PBExtObject)dw_addr_list.Object)["order_no", new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[]{ll_new})] = new PBInt(2);
            }
        }
    }
}
