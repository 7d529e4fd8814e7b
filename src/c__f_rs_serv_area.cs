using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Finds the service area, sub-area and provider for an address and request type. The area and
/// sub-area are those of the street segment (sr_street_detail) for the street, type and locality
/// codes whose odd or even house number range holds a_house_no; with no house number the street
/// must have a single segment. The provider is the one set up for that area in sr_service_area
/// (request and function "*ALL*" when not given), which also sets s_service_found; otherwise the
/// service's provider for the area in sr_serv_a_prov. Parts not found are returned empty.
/// </summary>
[PBGroup("f_rs_serv_area", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_serv_area : PBFunction_Object
{
    [PBFunction("f_rs_serv_area", PBModifier.Public, PBFunctionType.Function)]
    public static c__st_rs_area_prov f_rs_serv_area(PBLong a_house_no, PBString a_street, PBString a_type, PBString a_locality, PBString a_service, PBString a_request, PBString a_function)
    {
        c__st_rs_area_prov lstr_area = (c__st_rs_area_prov)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_area_prov));
        PBString ls_request = a_request;
        PBString ls_function = a_function;
        IPBValue[] lv_args = new IPBValue[] { a_street, a_type, a_locality };
        IPBValue[] lv_into = new IPBValue[] { lstr_area.s_area, lstr_area.s_subarea };

        lstr_area.s_service = a_service;
        lstr_area.s_request = a_request;
        lstr_area.s_function = a_function;
        lstr_area.s_service_found = new PBBoolean(false);
        string[] ls_sql = new string[] { "select area_code,subarea_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ", " " };
        // An odd number is looked up in the odd range and an even one in the even range; a
        // missing bound is open, as in the street search (1 to 9999 odd, 2 to 9998 even).
        if (!(bool)PBSystemFunctions.IsNull(a_house_no))
        {
            lv_args = new IPBValue[] { a_street, a_type, a_locality, a_house_no, a_house_no };
            if ((bool)(PBSystemFunctions.Mod(new PBDouble(a_house_no.Value), new PBDouble(2)) > new PBDouble(0)))
            {
                ls_sql = new string[] { "select area_code,subarea_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ",
                    "    and isnull (range_odd_low,1)<= ", "    and isnull (range_odd_high,9999)>= ", " " };
            }
            else
            {
                ls_sql = new string[] { "select area_code,subarea_code     from sr_street_detail    where street_code = ", "    and type_code = ", "    and locality_code = ",
                    "    and isnull (range_even_low,2)<= ", "    and isnull (range_even_high,9998)>= ", " " };
            }
        }
        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(ls_sql, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
            lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
        {
            return lstr_area;
        }
        lstr_area.s_area = (PBString)lv_into[0];
        lstr_area.s_subarea = (PBString)lv_into[1];

        if ((bool)(PBSystemFunctions.IsNull(ls_request) | ls_request == new PBString("")))
        {
            ls_request = new PBString("*ALL*");
        }
        if ((bool)(PBSystemFunctions.IsNull(ls_function) | ls_function == new PBString("")))
        {
            ls_function = new PBString("*ALL*");
        }
        lv_args = new IPBValue[] { a_service, ls_request, ls_function, lstr_area.s_area };
        lv_into = new IPBValue[] { lstr_area.s_provider };
        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select provider_no     from sr_service_area    where service_code = ", "    and request_code = ",
            "    and function_code = ", "    and area_code = ", " " }, lv_args), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
        {
            lstr_area.s_provider = (PBString)lv_into[0];
            lstr_area.s_service_found = new PBBoolean(true);
            return lstr_area;
        }
        lv_args = new IPBValue[] { a_service, lstr_area.s_area };
        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select provider_no     from sr_serv_a_prov    where service_code = ", "    and area_code = ", " " }, lv_args),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        lstr_area.s_provider = (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)) ? (PBString)lv_into[0] : new PBString("");
        return lstr_area;
    }

    public c__f_rs_serv_area()
    {
    }

}
