/*
 * Builds a category description for a service request identified by its id. It first reads the
 * request's service, request and function codes from sr_requests, then looks up category_txt for
 * that exact code triple in sr_look_category. When no text is found, it composes a label from the
 * type names returned by the f_rs_get_service_type, f_rs_get_request_type and
 * f_rs_get_function_type helpers, joined with " - ". Both queries run on the application's shared
 * sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_cat_desc", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_cat_desc : PBFunction_Object
{
    [PBFunction("f_rs_get_cat_desc", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_get_cat_desc(PBLong a_req_id)
    {
        PBLong SQLCODE = PBLong.DefaultValue;
        PBString lsCatDesc = PBString.DefaultValue;
        PBString lsServiceType = PBString.DefaultValue;
        PBString lsRequestType = PBString.DefaultValue;
        PBString lsFunctionType = PBString.DefaultValue;
        PBString lsServiceCode = PBString.DefaultValue;
        PBString lsRequestCode = PBString.DefaultValue;
        PBString lsFunctionCode = PBString.DefaultValue;
        // The three output slots are filled by position and read back in the same order as the
        // selected columns, so reordering either side would swap the codes.
        IPBValue[] lvCodes = new IPBValue[] { lsServiceCode, lsRequestCode, lsFunctionCode };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " },
            new IPBValue[] { a_req_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
            new IPBValue[] { a_req_id }, lvCodes,
            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        lsServiceCode = (PBString)lvCodes[0];
        lsRequestCode = (PBString)lvCodes[1];
        lsFunctionCode = (PBString)lvCodes[2];
        SQLCODE = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A null function code becomes "", so the category lookup binds an empty string for
        // requests that have no function level.
        if ((bool)PBSystemFunctions.IsNull(lsFunctionCode))
        {
            lsFunctionCode = (PBString)"";
        }

        IPBValue[] lvDesc = new IPBValue[] { lsCatDesc };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select category_txt     from sr_look_category    where service_code = ",
            "    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { lsServiceCode, lsRequestCode, lsFunctionCode }),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
            new IPBValue[] { lsServiceCode, lsRequestCode, lsFunctionCode }, lvDesc, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        lsCatDesc = (PBString)lvDesc[0];
        // A missing row and an empty category_txt both fall through to the composed label.
        if ((bool)(PBSystemFunctions.IsNull(lsCatDesc) | lsCatDesc == new PBString("")))
        {
            lsServiceType = c__f_rs_get_service_type.f_rs_get_service_type(lsServiceCode);
            if ((bool)PBSystemFunctions.IsNull(lsServiceType))
            {
                lsServiceType = (PBString)"";
            }

            lsRequestType = c__f_rs_get_request_type.f_rs_get_request_type(lsServiceCode, lsRequestCode);
            if ((bool)PBSystemFunctions.IsNull(lsRequestType))
            {
                lsRequestType = (PBString)"";
            }

            // Without a function code the label has two parts: service type "Hardware" and request
            // type "Repair" give "Hardware - Repair". Any null type name has already become "",
            // which leaves a result such as " - Repair".
            if ((bool)(PBSystemFunctions.IsNull(lsFunctionCode) | lsFunctionCode == new PBString("")))
            {
                lsCatDesc = lsServiceType + (PBString)" - " + lsRequestType;
            }
            else
            {
                lsFunctionType = c__f_rs_get_function_type.f_rs_get_function_type(lsServiceCode, lsRequestCode, lsFunctionCode);
                if ((bool)PBSystemFunctions.IsNull(lsFunctionType))
                {
                    lsFunctionType = (PBString)"";
                }

                lsCatDesc = lsServiceType + (PBString)" - " + lsRequestType + (PBString)" - " + lsFunctionType;
            }
        }

        return lsCatDesc;
    }

    public c__f_rs_get_cat_desc()
    {
    }

}
