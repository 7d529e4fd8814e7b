/*
 * Returns the category text for a given service, request and function code triple, reading the
 * first matching category_txt row from sr_look_category through a cursor on the shared sqlca. If
 * no usable text comes back, it builds a label from the type names supplied by the service,
 * request and function type helpers, joined with "-" and no spaces. A function code of null or
 * "ALL" is treated as empty, both for the query and for the label.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_category_desc", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_category_desc : PBFunction_Object
{
    [PBFunction("f_rs_get_category_desc", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_get_category_desc(PBString service_code, PBString request_code, PBString function_code)
    {
        PBString lsCategory = PBString.DefaultValue;
        PBString lsServiceType = PBString.DefaultValue;
        PBString lsRequestType = PBString.DefaultValue;
        PBString lsFunctionType = PBString.DefaultValue;
        DBCursor lsCurs = null;

        if ((bool)(PBSystemFunctions.IsNull(function_code) | function_code == new PBString("ALL")))
        {
            function_code = new PBString("");
        }

        lsCurs = new DBCursor("__DBVARPrefix_c1",
            new string[] { "select category_txt    from sr_look_category    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
            new IPBValue[] { service_code, request_code, function_code }, c__traveller.GetCurrentApplication().sqlca);

        if (lsCurs == null)
        {
            lsCurs = new DBCursor("__DBVARPrefix_c1",
                new string[] { "select category_txt    from sr_look_category    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
                new IPBValue[] { service_code, request_code, function_code }, c__traveller.GetCurrentApplication().sqlca);
        }

        // The cursor is opened, fetched once and then closed, in that order. Only the first row is
        // used when several categories share the same codes.
        PBSQL.Open(PBSession.CurrentSession.rtthis, lsCurs);

        IPBValue[] lvOut = new IPBValue[] { lsCategory };
        PBSQL.Fetch(PBSession.CurrentSession.rtthis, lsCurs, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) },
            DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lvOut);
        lsCategory = (PBString)lvOut[0];

        PBSQL.Close(PBSession.CurrentSession.rtthis, lsCurs);

        if ((bool)(PBSystemFunctions.IsNull(lsCategory) | lsCategory == new PBString("")))
        {
            lsServiceType = c__f_rs_get_service_type.f_rs_get_service_type(service_code);
            // Request and function type names are looked up only for non-empty codes. Otherwise
            // they keep their default value, and any null is turned into "" below.
            if ((bool)!(PBSystemFunctions.IsNull(request_code) | request_code == new PBString("")))
            {
                lsRequestType = c__f_rs_get_request_type.f_rs_get_request_type(service_code, request_code);
            }

            if ((bool)!(PBSystemFunctions.IsNull(function_code) | function_code == new PBString("")))
            {
                lsFunctionType = c__f_rs_get_function_type.f_rs_get_function_type(service_code, request_code, function_code);
            }

            if ((bool)PBSystemFunctions.IsNull(lsServiceType))
            {
                lsServiceType = (PBString)"";
            }

            if ((bool)PBSystemFunctions.IsNull(lsRequestType))
            {
                lsRequestType = (PBString)"";
            }

            if ((bool)PBSystemFunctions.IsNull(lsFunctionType))
            {
                lsFunctionType = (PBString)"";
            }

            lsCategory = lsServiceType + (PBString)"-" + lsRequestType;

            // The function segment is added only when its type name is non-empty. So "Hardware",
            // "Repair" and no function give "Hardware-Repair", while a function type of "Laptop"
            // gives "Hardware-Repair-Laptop".
            if ((bool)(lsFunctionType != new PBString("")))
            {
                lsCategory += (PBString)"-" + lsFunctionType;
            }
        }

        return lsCategory;
    }

    public c__f_rs_get_category_desc()
    {
    }

}
