/// <summary>
/// Looks up the facility linked to a request and returns its name, type description and one-line
/// address in an st_rs_code_ret structure. One row is read from sr_new_facility joined to
/// sr_req_facilities on the caller's transaction, and left joins bring in the type description and
/// address parts. Each fetched column is changed from null to an empty string before the address is
/// put together. s_key1 receives the name, s_key2 the type description and s_key3 the address.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_get_facility", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_get_facility : Sybase.PowerBuilder.PBFunction_Object {
    [Sybase.PowerBuilder.PBFunctionAttribute("f_get_facility", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public static c__st_rs_code_ret f_get_facility(Sybase.PowerBuilder.PBLong a_request_id, Sybase.PowerBuilder.PBTransaction transobj) {
        Sybase.PowerBuilder.PBLong ll_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_full_title = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_facility_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_code_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_number = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_house_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_address = Sybase.PowerBuilder.PBString.DefaultValue;
        // A new result structure is created through the session on each call, so each caller gets
        // its own instance.
        c__st_rs_code_ret lst_rs_code_ret = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        Sybase.PowerBuilder.DB.DBCursor dyn_c1 = null;
        Sybase.PowerBuilder.IPBValue[] lv_values = null;
        ls_full_title = new Sybase.PowerBuilder.PBString("");
        ll_request_id = a_request_id;
        // The inner join keeps only facilities linked to this request. The left joins keep the
        // facility row when no common code of type '37' or no address matches, and those columns
        // then come back null. The request id is spliced between the two SQL fragments, the second
        // of which is only a space.
        dyn_c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {
                "select facility_name,code_desc,house_number,house_no_suffix,street_name,type_name,locality_name,postcode " +
                    "   from sr_new_facility " +
                    "   join sr_req_facilities on sr_new_facility.facility_id = sr_req_facilities.facility_id " +
                    "   left join sr_common_codes on sr_new_facility.facility_type = sr_common_codes.code_code and code_type = '37' " +
                    "   left join sr_new_address on sr_new_facility.address_id = sr_new_address.address_id " +
                    "   where sr_req_facilities.request_id = ",
                " "}, new Sybase.PowerBuilder.IPBValue[] {
                ll_request_id}, transobj);
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1);
        // The eight slots must match the eight selected columns in order, because values are read
        // back by position after the fetch.
        lv_values = new Sybase.PowerBuilder.IPBValue[] {
                ls_facility_name,
                ls_code_desc,
                ls_house_number,
                ls_house_no_suffix,
                ls_street_name,
                ls_type_name,
                ls_locality_name,
                ls_postcode};
        // Only one fetch is made, so when a request has several facilities only the first row
        // returned is used. The query has no ORDER BY, so the database decides which row that is.
        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                Sybase.PowerBuilder.PBDataType.String,
                Sybase.PowerBuilder.PBDataType.String,
                Sybase.PowerBuilder.PBDataType.String,
                Sybase.PowerBuilder.PBDataType.String,
                Sybase.PowerBuilder.PBDataType.String,
                Sybase.PowerBuilder.PBDataType.String,
                Sybase.PowerBuilder.PBDataType.String,
                Sybase.PowerBuilder.PBDataType.String}, lv_values);
        ls_facility_name = (Sybase.PowerBuilder.PBString)lv_values[0];
        ls_code_desc = (Sybase.PowerBuilder.PBString)lv_values[1];
        ls_house_number = (Sybase.PowerBuilder.PBString)lv_values[2];
        ls_house_no_suffix = (Sybase.PowerBuilder.PBString)lv_values[3];
        ls_street_name = (Sybase.PowerBuilder.PBString)lv_values[4];
        ls_type_name = (Sybase.PowerBuilder.PBString)lv_values[5];
        ls_locality_name = (Sybase.PowerBuilder.PBString)lv_values[6];
        ls_postcode = (Sybase.PowerBuilder.PBString)lv_values[7];
        // The cursor is closed as soon as the single row has been copied out; all later steps work
        // only on the local strings.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dyn_c1);
        // Left-joined columns are null when no code or address matched, so each field is set to
        // empty here before it is compared, trimmed or joined.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_facility_name)).Value) {
            ls_facility_name = new Sybase.PowerBuilder.PBString("");
        }
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_code_desc)).Value) {
            ls_code_desc = new Sybase.PowerBuilder.PBString("");
        }
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_house_number)).Value) {
            ls_house_number = new Sybase.PowerBuilder.PBString("");
        }
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_house_no_suffix)).Value) {
            ls_house_no_suffix = new Sybase.PowerBuilder.PBString("");
        }
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_street_name)).Value) {
            ls_street_name = new Sybase.PowerBuilder.PBString("");
        }
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_type_name)).Value) {
            ls_type_name = new Sybase.PowerBuilder.PBString("");
        }
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_locality_name)).Value) {
            ls_locality_name = new Sybase.PowerBuilder.PBString("");
        }
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_postcode)).Value) {
            ls_postcode = new Sybase.PowerBuilder.PBString("");
        }
        // The title is the facility name alone; the type description is returned separately in
        // s_key2.
        ls_full_title = ls_facility_name;
        if ((ls_house_no_suffix != new Sybase.PowerBuilder.PBString(""))) {
            ls_house_number = ls_house_no_suffix;
        }
        // Parts are joined with single spaces and Trim strips only the ends. Missing leading or
        // trailing parts therefore vanish, while a missing middle part leaves a double space. For
        // example, '12', 'High', 'St' and an empty locality give '12 High St ', which is trimmed
        // to '12 High St'.
        ls_address = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_house_number + new Sybase.PowerBuilder.PBString(" ") + ls_street_name + new Sybase.PowerBuilder.PBString(" ") + ls_type_name + new Sybase.PowerBuilder.PBString(" ") + ls_locality_name);
        // The postcode is added after the trim, with a comma, and only when present. An empty
        // postcode leaves no trailing ', ', and when every address field is empty the address is
        // an empty string.
        if ((ls_postcode != new Sybase.PowerBuilder.PBString(""))) {
            ls_address += new Sybase.PowerBuilder.PBString(", ") + ls_postcode;
        }
        lst_rs_code_ret.s_key1 = ls_full_title;
        lst_rs_code_ret.s_key2 = ls_code_desc;
        lst_rs_code_ret.s_key3 = ls_address;
        return lst_rs_code_ret;
    }
}
