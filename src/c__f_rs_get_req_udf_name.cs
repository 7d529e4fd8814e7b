/*
 * Looks up a user-defined field name for one request by trying three levels in turn, from broadest
 * to narrowest: level 'S', which matches on the service code alone; then level 'R', which adds the
 * request code; then level 'F', which adds the function code. Each SELECT joins sr_req_udf to
 * sr_serv_udf on order_no, udf_no and udf_type, and it always filters on the given request id.
 * Each later query runs only when the application's sqlca reports a nonzero SQLCode after the
 * query before it. That shared transaction object's SQLCode is the only thing that decides the
 * path.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_get_req_udf_name", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_req_udf_name : PBFunction_Object
{
    /// <summary>
    /// a_request is used only from the second query on, and a_function only in the third. For
    /// example, with service "X", request "Y" and function "Z", the first query accepts only
    /// service rows whose request and function codes are both '*ALL*'. The third query needs rows
    /// coded exactly X, Y and Z.
    /// </summary>
    [PBFunctionAttribute("f_rs_get_req_udf_name", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static PBString f_rs_get_req_udf_name(PBLong a_request_id, PBString a_service, PBString a_request, PBString a_function, PBInt a_order_no, PBInt a_udf_no, PBString a_udf_type)
    {
        // Each argument is assigned to a local of the same type, and the statements below bind
        // these locals as their input values.
        PBString l_service = PBString.DefaultValue;
        PBString l_request = PBString.DefaultValue;
        PBString l_function = PBString.DefaultValue;
        PBString l_udf_type = PBString.DefaultValue;
        PBString l_udf_value = PBString.DefaultValue;
        PBInt l_order_no = PBInt.DefaultValue;
        PBInt l_udf_no = PBInt.DefaultValue;
        PBLong l_request_id = PBLong.DefaultValue;
        IPBValue[] l_outputs;
        l_service = a_service;
        l_request = a_request;
        l_function = a_function;
        l_request_id = a_request_id;
        l_order_no = a_order_no;
        l_udf_no = a_udf_no;
        l_udf_type = a_udf_type;

        // SELECT distinct sr_serv_udf.udf_name     FROM sr_req_udf,sr_serv_udf    WHERE sr_req_udf.order_no = sr_serv_udf.order_no AND      sr_req_udf.udf_no = sr_serv_udf.udf_no AND      sr_req_udf.udf_type = sr_serv_udf.udf_type AND      sr_req_udf.udf_level = 'S' AND      sr_serv_udf.service_code = :l_service      AND sr_serv_udf.request_code = '*ALL*'      AND sr_serv_udf.function_code = '*ALL*'      AND sr_req_udf.order_no = :l_order_no      AND sr_req_udf.udf_no = :l_udf_no      AND sr_req_udf.udf_type = :l_udf_type      AND sr_req_udf.request_id = :l_request_id      INTO      :l_udf_value     ; 
        l_outputs = new IPBValue[]{l_udf_value};
        // The statement is a list of SQL fragments with the values spliced between them in array
        // order. Here there are six fragments around five values: service, order_no, udf_no,
        // udf_type and request_id. A value added to the WHERE clause needs both a new fragment and
        // a new array entry at the matching position, in the statement and in the input array
        // passed after it. One String output receives udf_name.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
            new DBStatement(new DBStatement(new string[]{
                "select distinct sr_serv_udf.udf_name     from sr_req_udf,sr_serv_udf    where sr_req_udf.order_no = sr_serv_udf.order_no and    sr_req_udf.udf_no = sr_serv_udf.udf_no and    sr_req_udf.udf_type = sr_serv_udf.udf_type and    sr_req_udf.udf_level = 'S' and    sr_serv_udf.service_code = ",
                " and    sr_serv_udf.request_code = '*ALL*' and    sr_serv_udf.function_code = '*ALL*' and    sr_req_udf.order_no = ",
                " and    sr_req_udf.udf_no = ",
                " and    sr_req_udf.udf_type = ",
                " and    sr_req_udf.request_id = ",
                " "}, new IPBValue[]{l_service, l_order_no, l_udf_no, l_udf_type, l_request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
            new IPBValue[]{l_service, l_order_no, l_udf_no, l_udf_type, l_request_id},
            l_outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        // The fetched name is read back from the first output slot and cast to PBString, so that a
        // later fallback query or the return sees it.
        l_udf_value = (PBString)l_outputs[0];
        // IF sqlca.sqlcode <> 0 THEN
        if(c__traveller.GetCurrentApplication().sqlca.SQLCode != (new PBInt(0)))
        {
            // SELECT distinct sr_serv_udf.udf_name     FROM sr_req_udf,sr_serv_udf    WHERE sr_req_udf.order_no = sr_serv_udf.order_no AND      sr_req_udf.udf_no = sr_serv_udf.udf_no AND      sr_req_udf.udf_type = sr_serv_udf.udf_type AND      sr_req_udf.udf_level = 'R' AND      sr_serv_udf.service_code = :l_service      AND sr_serv_udf.request_code = :l_request      AND sr_serv_udf.function_code = '*ALL*'      AND sr_req_udf.order_no = :l_order_no      AND sr_req_udf.udf_no = :l_udf_no      AND sr_req_udf.udf_type = :l_udf_type      AND sr_req_udf.request_id = :l_request_id      INTO      :l_udf_value     ; 
            l_outputs = new IPBValue[]{l_udf_value};
            // Runs when the 'S'-level query gave a nonzero SQLCode, meaning no row was found or
            // the query failed. This query keeps function_code at '*ALL*' but matches request_code
            // to the caller's request. So six values are bound, with request placed second to
            // match the fragment after service_code.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[]{
                    "select distinct sr_serv_udf.udf_name     from sr_req_udf,sr_serv_udf    where sr_req_udf.order_no = sr_serv_udf.order_no and    sr_req_udf.udf_no = sr_serv_udf.udf_no and    sr_req_udf.udf_type = sr_serv_udf.udf_type and    sr_req_udf.udf_level = 'R' and    sr_serv_udf.service_code = ",
                    " and    sr_serv_udf.request_code = ",
                    " and    sr_serv_udf.function_code = '*ALL*' and    sr_req_udf.order_no = ",
                    " and    sr_req_udf.udf_no = ",
                    " and    sr_req_udf.udf_type = ",
                    " and    sr_req_udf.request_id = ",
                    " "}, new IPBValue[]{l_service, l_request, l_order_no, l_udf_no, l_udf_type, l_request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
                new IPBValue[]{l_service, l_request, l_order_no, l_udf_no, l_udf_type, l_request_id},
                l_outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            // Replaces the value from the first query with whatever this query placed in the
            // output slot.
            l_udf_value = (PBString)l_outputs[0];
            // IF sqlca.sqlcode <> 0 THEN
            if(c__traveller.GetCurrentApplication().sqlca.SQLCode != (new PBInt(0)))
            {
                // SELECT distinct sr_serv_udf.udf_name     FROM sr_req_udf,sr_serv_udf    WHERE sr_req_udf.order_no = sr_serv_udf.order_no AND      sr_req_udf.udf_no = sr_serv_udf.udf_no AND      sr_req_udf.udf_type = sr_serv_udf.udf_type AND      sr_req_udf.udf_level = 'F' AND      sr_serv_udf.service_code = :l_service      AND sr_serv_udf.request_code = :l_request      AND sr_serv_udf.function_code = :l_function      AND sr_req_udf.order_no = :l_order_no      AND sr_req_udf.udf_no = :l_udf_no      AND sr_req_udf.udf_type = :l_udf_type      AND sr_req_udf.request_id = :l_request_id      INTO      :l_udf_value     ; 
                l_outputs = new IPBValue[]{l_udf_value};
                // Last fallback, at level 'F', which binds all seven values in the same order as
                // the fragments. Its SQLCode is not checked, so the function returns whatever the
                // output slot holds after this call.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]{
                        "select distinct sr_serv_udf.udf_name     from sr_req_udf,sr_serv_udf    where sr_req_udf.order_no = sr_serv_udf.order_no and    sr_req_udf.udf_no = sr_serv_udf.udf_no and    sr_req_udf.udf_type = sr_serv_udf.udf_type and    sr_req_udf.udf_level = 'F' and    sr_serv_udf.service_code = ",
                        " and    sr_serv_udf.request_code = ",
                        " and    sr_serv_udf.function_code = ",
                        " and    sr_req_udf.order_no = ",
                        " and    sr_req_udf.udf_no = ",
                        " and    sr_req_udf.udf_type = ",
                        " and    sr_req_udf.request_id = ",
                        " "}, new IPBValue[]{l_service, l_request, l_function, l_order_no, l_udf_no, l_udf_type, l_request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
                    new IPBValue[]{l_service, l_request, l_function, l_order_no, l_udf_no, l_udf_type, l_request_id},
                    l_outputs, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                // Whatever the output slot holds after this last query becomes the value returned
                // below.
                l_udf_value = (PBString)l_outputs[0];
            }
        }
        // RETURN l_udf_value
        return l_udf_value;
    }
}
