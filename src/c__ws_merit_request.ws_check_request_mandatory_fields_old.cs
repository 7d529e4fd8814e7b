/*
 * Checks a submitted request against the Merit service, request and function tables, and reports
 * which screen fields are mandatory and which of them are missing. The method first checks the
 * login. It then validates the service, request and function codes. From need_provider it works
 * out which of location address, customer address and facility must be supplied. Finally it reads
 * a 29-column field layout and tests every column marked "M" against the submitted customer and
 * address details. Each problem is appended to one running text, which replaces the "SUCCESS"
 * message. Every embedded SELECT runs through the application's sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__request_mandatory_fields holding "Y"/"N" flags for each screen field and a
    /// message naming what the request lacks. If the login fails, the login status and message are
    /// copied into the result and the code and address checks are skipped. The field-layout query
    /// further down still runs on that path, with the request keys at their initial values.
    /// </summary>
    [PBFunction("ws_check_request_mandatory_fields_old", PBModifier.None, PBFunctionType.Function)]
    public virtual c__request_mandatory_fields ws_check_request_mandatory_fields_old(PBString user_id, PBString password, c__request_input web)
    {
        // Returns the Mandatory Fields for a Merit Connection
        #region Locals
        PBLong ws_status = PBLong.DefaultValue;
        PBLong row = PBLong.DefaultValue;
        // Receives the count results of the service and function existence checks. Zero means no
        // matching row.
        PBLong check_row = PBLong.DefaultValue;
        PBInt qual_facility_id = PBInt.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        // Scratch value reused for unrelated lookups: the request code, count_only, need_provider,
        // an address type description and finally each layout column. Read it only right after it
        // is assigned.
        PBString current_field = PBString.DefaultValue;
        PBString count_only = PBString.DefaultValue;
        PBString function_override = PBString.DefaultValue;
        PBString mail_notify = PBString.DefaultValue;
        PBString training_catalogue_resource = PBString.DefaultValue;
        // The request type's need_function column. "Y" makes a function code compulsory for that
        // request.
        PBString need_function = PBString.DefaultValue;
        PBString location_addr_type = PBString.DefaultValue;
        PBString customer_addr_type = PBString.DefaultValue;
        PBString name_addr_type = PBString.DefaultValue;
        // Holds the service code taken from web.service_type. request_code holds web.request_type.
        PBString request_type_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_name = PBString.DefaultValue;
        // Filled from sr_req_fields so that entry n holds column field_n. A value of "M" marks the
        // matching screen field as mandatory.
        PBUnboundedStringArray field_layout = new PBUnboundedStringArray();
        // First holds the login result. It is then reused as the "location address supplied" flag
        // once a location address is required.
        PBBoolean validated = PBBoolean.DefaultValue;
        PBString override_ind = PBString.DefaultValue;
        PBString display_rows = PBString.DefaultValue;
        PBString allocate = PBString.DefaultValue;
        PBString tag_and_release = PBString.DefaultValue;
        PBString individual_indicator = PBString.DefaultValue;
        PBString test_address_type_code = PBString.DefaultValue;
        // Function key for the sr_req_fields layout lookup. It is cleared to "" when the function
        // does not override its request, so that the request-level layout row is read instead.
        PBString function_type = PBString.DefaultValue;
        // Collects the problems found, each as a label followed by "; ", for example "Service;
        // Function; ". It is unrelated to the customer's name type.
        PBString name_type = PBString.DefaultValue;
        // Reused as the "customer address supplied" flag.
        PBBoolean function_mandatory_fields = PBBoolean.DefaultValue;
        // True when no facility is needed, or when some address row carries a facility_id above
        // zero.
        PBBoolean for_adviser = PBBoolean.DefaultValue;
        // Shared buffer for every SELECT: it is seeded with the target variables, and each value
        // is read back and cast after the call.
        IPBValue[] output_values;
        c__login_result lr = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__request_mandatory_fields web_return = (c__request_mandatory_fields)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_mandatory_fields));
        #endregion

        // The login result supplies validated, ws_status and ws_message. The object created for lr
        // just above is replaced here.
        lr = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = lr.validated;
        ws_status = lr.ws_status;
        ws_message = lr.ws_message;
        // Outgoing message. It stays "SUCCESS" unless the login fails or the problem list ends up
        // non-empty.
        training_catalogue_resource = new PBString("SUCCESS");
        if (validated == new PBBoolean(false))
        {
            // ws_status is copied into the result only on this failed-login path.
            web_return.ws_status = ws_status;
            web_return.ws_message = ws_message;
            training_catalogue_resource = ws_message;
        }
        else
        {
            // Get Merit System Controls
            output_values = new IPBValue[3] { name_addr_type, customer_addr_type, location_addr_type };
            // Reads the system address-type codes. wb_atype and wb_ltype are later compared with
            // each address row's type code to find the customer and location addresses.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[1] { "select wb_ntype,wb_atype,wb_ltype     from sr_parameters " }, null), new DBOutputVarInfo[3] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), null, output_values, new PBDataType[3] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            name_addr_type = (PBString)output_values[0];
            customer_addr_type = (PBString)output_values[1];
            location_addr_type = (PBString)output_values[2];

            // A null code is replaced by "" so that the address loops compare each row's code
            // against an empty code rather than against null.
            if (PBSystemFunctions.IsNull(customer_addr_type))
            {
                customer_addr_type = new PBString("");
            }
            if (PBSystemFunctions.IsNull(location_addr_type))
            {
                location_addr_type = new PBString("");
            }
            // The input's service_type, request_type and function_type feed request_type_code,
            // request_code and function_name in that order.
            request_type_code = web.service_type;
            request_code = web.request_type;
            function_name = web.function_type;
            if (PBSystemFunctions.IsNull(function_name))
            {
                function_type = new PBString("");
            }
            else
            {
                function_type = function_name;
            }
            // Starts the problem list empty. Each later check may append a label to it.
            name_type = new PBString("");
            // Validate submitted codes
            if (PBSystemFunctions.IsNull(request_type_code) | request_type_code == new PBString(""))
            {
                // An empty service code is reported here. If no service has that code, the count
                // check below reports it again, so "Service; " can appear twice.
                name_type = name_type + new PBString("Service; ");
            }
            output_values = new IPBValue[1] { check_row };
            // A missing service shows up as a count of zero rather than as a failed SELECT. That
            // is why the result is tested against 0 instead of SQLCode.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select count (service_code)    from sr_service_types    where service_code = ", " " }, new IPBValue[1] { request_type_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { request_type_code }, output_values, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
            check_row = (PBLong)output_values[0];

            if (check_row == (PBLong)new PBInt(0))
            {
                name_type = name_type + new PBString("Service; ");
            }
            if (PBSystemFunctions.IsNull(request_code) | request_code == new PBString(""))
            {
                // An empty request code is reported here. The request lookup below can report it a
                // second time.
                name_type = name_type + new PBString("Request; ");
            }
            output_values = new IPBValue[2] { current_field, need_function };
            // Looks up the request type under the given service. need_function from this row
            // drives the function check below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { "select request_code,need_function     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[2] { request_type_code, request_code }), new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2] { request_type_code, request_code }, output_values, new PBDataType[2] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            current_field = (PBString)output_values[0];
            need_function = (PBString)output_values[1];

            // Any non-zero SQLCode counts as an unknown request. This includes 100, the code for
            // no row found.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))
            {
                name_type = name_type + new PBString("Request; ");
            }
            // Check Function is mandatory if Request is submitted
            if (PBSystemFunctions.IsNull(function_name) | function_name == new PBString(""))
            {
                // A missing function is an error only when the request type's need_function is
                // "Y".
                if (need_function == new PBString("Y"))
                {
                    name_type = name_type + new PBString("Function; ");
                }
            }
            if (function_name != new PBString(""))
            {
                // Check Function is valid for Service/Request
                output_values = new IPBValue[1] { check_row };
                // Counts rows in sr_request_fncts for the service, request and function. Zero
                // means the function is not valid for that request.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4] { "select count (function_code)    from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[3] { request_type_code, request_code, function_name }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[3] { request_type_code, request_code, function_name }, output_values, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                check_row = (PBLong)output_values[0];

                if (check_row == (PBLong)new PBInt(0))
                {
                    name_type = name_type + new PBString("Function; ");
                }
            }
            if (function_name != new PBString(""))
            {
                // Get override, count only and mail notify from Function
                output_values = new IPBValue[3] { function_override, current_field, mail_notify };
                // Reads the function's oride_ind into function_override, its count_only into
                // current_field, and its mail_notify.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4] { "select oride_ind,count_only,mail_notify     from sr_request_fncts    Where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[3] { request_type_code, request_code, function_name }), new DBOutputVarInfo[3] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[3] { request_type_code, request_code, function_name }, output_values, new PBDataType[3] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                function_override = (PBString)output_values[0];
                current_field = (PBString)output_values[1];
                mail_notify = (PBString)output_values[2];
            }
            else
            {
                // With no function there is nothing to override, so the request-level settings
                // below always apply. count_only and mail_notify come from the request type.
                function_override = new PBString("N");
                // Check Mail Notify for Request only
                output_values = new IPBValue[2] { current_field, mail_notify };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { "select count_only,mail_notify     from sr_request_types    Where service_code = ", "    and request_code = ", " " }, new IPBValue[2] { request_type_code, request_code }), new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2] { request_type_code, request_code }, output_values, new PBDataType[2] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                current_field = (PBString)output_values[0];
                mail_notify = (PBString)output_values[1];
            }
            // When the function does not override its request, count_only and mail_notify are
            // re-read from the request type and function_type is cleared. Example: for service S,
            // request R and function F with oride_ind "N", the layout is read for (S, R, ""). With
            // oride_ind "Y" it is read for (S, R, F).
            if (function_override == new PBString("N"))
            {
                // Use count only and mail notify from Request
                output_values = new IPBValue[2] { count_only, mail_notify };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { "select count_only,mail_notify     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[2] { request_type_code, request_code }), new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[2] { request_type_code, request_code }, output_values, new PBDataType[2] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                count_only = (PBString)output_values[0];
                mail_notify = (PBString)output_values[1];
                function_type = new PBString("");
            }
            else
            {
                // Keeps the function's own count_only, which was fetched into current_field above.
                count_only = current_field;
            }
            // A single space also counts as no function here, although the earlier checks test
            // only null and "".
            if (PBSystemFunctions.IsNull(function_name) | function_name == new PBString("") | function_name == new PBString(" "))
            {
                // Without a function, display_rows stays "N", so need_provider is always taken
                // from the request type.
                override_ind = new PBString("N");
                display_rows = new PBString("N");
            }
            else
            {
                // Get need_provider from Function
                output_values = new IPBValue[2] { current_field, override_ind };
                // Reads the function's need_provider into current_field and its oride_ind into
                // override_ind.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4] { "select need_provider,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " }, new IPBValue[3] { request_type_code, request_code, function_name }), new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[3] { request_type_code, request_code, function_name }, output_values, new PBDataType[2] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                current_field = (PBString)output_values[0];
                override_ind = (PBString)output_values[1];
                display_rows = new PBString("N");

                // display_rows is decided only when this lookup succeeds. If it fails, display_rows
                // stays "N", so need_provider is read from the request type row below.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0))
                {
                    // A null or empty oride_ind is treated as "N".
                    if (PBSystemFunctions.IsNull(override_ind) | override_ind == new PBString(""))
                    {
                        override_ind = new PBString("N");
                    }
                    if (override_ind == new PBString("Y"))
                    {
                        // display_rows "Y" keeps the function's need_provider and skips the
                        // request lookup below.
                        display_rows = new PBString("Y");
                    }
                    else
                    {
                        display_rows = new PBString("N");
                    }
                }
            }
            // Get need_provider from Request
            if (display_rows == new PBString("N"))
            {
                // Replaces current_field with the request type's need_provider. This discards any
                // value read from the function.
                output_values = new IPBValue[1] { current_field };
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { "select need_provider     from sr_request_types    where service_code = ", "    and request_code = ", " " }, new IPBValue[2] { request_type_code, request_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { request_type_code, request_code }, output_values, new PBDataType[1] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                current_field = (PBString)output_values[0];
            }
            // need_provider sets which supporting details are required: D needs location address,
            // customer address and facility; Y only location; C only customer; E only facility; B
            // location and customer. Any other value, null included, leaves all three flags unset.
            // The three checks below then take their "N" branches and require nothing.
            if (current_field == new PBString("D"))
            {
                allocate = new PBString("Y");
                tag_and_release = new PBString("Y");
                individual_indicator = new PBString("Y");
            }
            else
            {
                if (current_field == new PBString("Y"))
                {
                    allocate = new PBString("Y");
                    tag_and_release = new PBString("N");
                    individual_indicator = new PBString("N");
                }
                else
                {
                    if (current_field == new PBString("C"))
                    {
                        allocate = new PBString("N");
                        tag_and_release = new PBString("Y");
                        individual_indicator = new PBString("N");
                    }
                    else
                    {
                        if (current_field == new PBString("E"))
                        {
                            allocate = new PBString("N");
                            tag_and_release = new PBString("N");
                            individual_indicator = new PBString("Y");
                        }
                        else
                        {
                            if (current_field == new PBString("B"))
                            {
                                allocate = new PBString("Y");
                                tag_and_release = new PBString("Y");
                                individual_indicator = new PBString("N");
                            }
                        }
                    }
                }
            }
            // Check screen fields are displayed if manadatory
            if (allocate == new PBString("Y"))
            {
                // A location address is required. The flag starts false and turns true only when
                // some address row carries the location type code.
                web_return.location_address = new PBString("Y");
                validated = new PBBoolean(false);
                // With no address rows the loop is skipped and the flag stays false, so "Location
                // Address; " is reported.
                if (PBSystemFunctions.UpperBound(web.address_det) > (PBLong)new PBInt(0))
                {
                    // address_det is indexed from 1 to its upper bound.
                    for (row = (PBLong)new PBInt(1); row <= PBSystemFunctions.UpperBound(web.address_det); row += (PBLong)1)
                    {
                        test_address_type_code = ((c__address_details)((PBArray)web.address_det)[row]).address_type_code;
                        // A row without a type code is matched by its description instead.
                        // sr_common_codes is searched case-insensitively on code_desc and its
                        // code_code is used. For example, an address_type of "location" is matched
                        // against upper(code_desc) = "LOCATION".
                        if (PBSystemFunctions.IsNull(test_address_type_code) | test_address_type_code == new PBString(""))
                        {
                            current_field = ((c__address_details)((PBArray)web.address_det)[row]).address_type;
                            // Get address code from description
                            output_values = new IPBValue[1] { test_address_type_code };
                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")" }, new IPBValue[1] { current_field }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { current_field }, output_values, new PBDataType[1] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            test_address_type_code = (PBString)output_values[0];
                        }
                        // The first row whose code equals wb_ltype satisfies the requirement, and
                        // the search stops.
                        if (test_address_type_code == location_addr_type)
                        {
                            validated = new PBBoolean(true);
                            break;
                        }
                    }
                }
            }
            else
            {
                // No location address is needed, so the flag is set true and no label is added.
                web_return.location_address = new PBString("N");
                validated = new PBBoolean(true);
            }
            if (tag_and_release == new PBString("Y"))
            {
                // A customer address is required. The flag turns true only when some row carries
                // the wb_atype code.
                web_return.customer_address = new PBString("Y");
                function_mandatory_fields = new PBBoolean(false);
                // With no address rows the loop is skipped and "Customer Address; " is reported.
                if (PBSystemFunctions.UpperBound(web.address_det) > (PBLong)new PBInt(0))
                {
                    for (row = (PBLong)new PBInt(1); row <= PBSystemFunctions.UpperBound(web.address_det); row += (PBLong)1)
                    {
                        test_address_type_code = ((c__address_details)((PBArray)web.address_det)[row]).address_type_code;
                        // Same description-to-code lookup as in the location loop.
                        if (PBSystemFunctions.IsNull(test_address_type_code) | test_address_type_code == new PBString(""))
                        {
                            current_field = ((c__address_details)((PBArray)web.address_det)[row]).address_type;
                            // Get address code from description
                            output_values = new IPBValue[1] { test_address_type_code };
                            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")" }, new IPBValue[1] { current_field }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { current_field }, output_values, new PBDataType[1] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                            test_address_type_code = (PBString)output_values[0];
                        }
                        // The first row matching wb_atype stops the search.
                        if (test_address_type_code == customer_addr_type)
                        {
                            function_mandatory_fields = new PBBoolean(true);
                            break;
                        }
                    }
                }
            }
            else
            {
                web_return.customer_address = new PBString("N");
                // No customer address is needed, so the requirement counts as met.
                function_mandatory_fields = new PBBoolean(true);
            }
            if (individual_indicator == new PBString("Y"))
            {
                // A facility is required. Only facility_id is examined, and address type plays no
                // part.
                web_return.facility = new PBString("Y");
                for_adviser = new PBBoolean(false);
                if (PBSystemFunctions.UpperBound(web.address_det) > (PBLong)new PBInt(0))
                {
                    for (row = (PBLong)new PBInt(1); row <= PBSystemFunctions.UpperBound(web.address_det); row += (PBLong)1)
                    {
                        qual_facility_id = (PBInt)((c__address_details)((PBArray)web.address_det)[row]).facility_id;
                        // A facility_id of zero or below counts as no facility. The first row
                        // above zero ends the search.
                        if ((PBLong)qual_facility_id > (PBLong)new PBInt(0))
                        {
                            for_adviser = new PBBoolean(true);
                            break;
                        }
                    }
                }
            }
            else
            {
                web_return.facility = new PBString("N");
                // No facility is needed, so the requirement counts as met.
                for_adviser = new PBBoolean(true);
            }
            // The empty branch is taken when all three requirements are met. Otherwise each unmet
            // one appends its own label.
            if (validated == new PBBoolean(true) & function_mandatory_fields == new PBBoolean(true) & for_adviser == new PBBoolean(true))
            {
            }
            else
            {
                if (validated == new PBBoolean(false))
                {
                    name_type = name_type + new PBString("Location Address; ");
                }
                if (function_mandatory_fields == new PBBoolean(false))
                {
                    name_type = name_type + new PBString("Customer Address; ");
                }
                if (for_adviser == new PBBoolean(false))
                {
                    name_type = name_type + new PBString("Facility; ");
                }
            }
        }
        // Get the field layout for the Service/Request/Function
        output_values = new IPBValue[29];
        // The layout row is fetched into 29 parallel slots, one per column field_01 to field_29,
        // and every column is read as a string.
        DBOutputVarInfo[] field_outputs = new DBOutputVarInfo[29];
        PBDataType[] field_types = new PBDataType[29];
        // Builds one output info and one string type per column, and seeds each output slot from
        // field_layout.
        for (int field_no = 1; field_no <= 29; field_no++)
        {
            output_values[field_no - 1] = (IPBValue)((PBArray)field_layout)[field_layout.Extend(field_no)];
            field_outputs[field_no - 1] = new DBOutputVarInfo(false);
            field_types[field_no - 1] = PBDataType.String;
        }
        // This SELECT runs whether or not the login succeeded. Its function key is function_type,
        // not the submitted function, following the override rule above.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4] { "select field_01,field_02,field_03,field_04,field_05,field_06,field_07,   field_08,field_09,field_10,field_11,field_12,field_13,field_14,   field_15,field_16,field_17,field_18,field_19,field_20,field_21,   field_22,field_23,field_24,field_25,field_26,field_27,   field_28,field_29     from sr_req_fields    WHERE service_code = ", "    AND request_code = ", "    AND function_code = ", " " }, new IPBValue[3] { request_type_code, request_code, function_type }), field_outputs), new IPBValue[3] { request_type_code, request_code, function_type }, output_values, field_types, c__traveller.GetCurrentApplication().sqlca);
        // Copies the fetched columns back so that field_layout entry n holds column field_n.
        for (int field_no = 1; field_no <= 29; field_no++)
        {
            ((PBArray)field_layout)[field_layout.Extend(field_no)] = (PBString)output_values[field_no - 1];
        }

        // The checks below read field_layout by fixed column number: 21 reference number, 28
        // request type, 13 request description, 1 to 6 and 22 to 26 customer details, and 7 to 12
        // address details. The result message is written only inside this branch.
        if (PBSystemFunctions.UpperBound(field_layout) > (PBLong)new PBInt(0))
        {
            // Check if Referral Action is displayed
            current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(21)];
            // Each check follows one pattern. "M" sets the result flag to "Y" and appends the
            // field's label when the submitted value is null or empty. Any other code sets the
            // flag to "N" and the value is not checked.
            if (current_field == new PBString("M"))
            {
                web_return.refer_no = new PBString("Y");
                if (PBSystemFunctions.IsNull(web.refer_no) | web.refer_no == new PBString(""))
                {
                    name_type = name_type + new PBString("Reference No;");
                }
            }
            else
            {
                web_return.refer_no = new PBString("N");
            }
            // Check if Referral Type is displayed
            current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(28)];
            if (current_field == new PBString("M"))
            {
                web_return.request_type = new PBString("Y");
                // Column 28 sets the result's request_type flag, but the submitted value it checks
                // is web.issue_type.
                if (PBSystemFunctions.IsNull(web.issue_type) | web.issue_type == new PBString(""))
                {
                    name_type = name_type + new PBString("Request Type; ");
                }
            }
            else
            {
                web_return.request_type = new PBString("N");
            }
            // Check if Customer Action is displayed
            current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(13)];
            if (current_field == new PBString("M"))
            {
                // Column 13 governs the request description.
                web_return.request_description = new PBString("Y");
                if (PBSystemFunctions.IsNull(web.request_description) | web.request_description == new PBString(""))
                {
                    name_type = name_type + new PBString("Request Description; ");
                }
            }
            else
            {
                web_return.request_description = new PBString("N");
            }
            // When customer details exist, only the first customer_name_det entry is checked and
            // any further entries are ignored.
            if (PBSystemFunctions.UpperBound(web.customer_name_det) > (PBLong)new PBInt(0))
            {
                // Check if Customer Surname is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(1)];
                // Column 1 governs the surname.
                if (current_field == new PBString("M"))
                {
                    web_return.surname = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).surname) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).surname == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Surname; ");
                    }
                }
                else
                {
                    web_return.surname = new PBString("N");
                }
                // Check if Customer Given Name is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(2)];
                // Column 2 governs the given names.
                if (current_field == new PBString("M"))
                {
                    web_return.given_name = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).given_names) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).given_names == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Given Name; ");
                    }
                }
                else
                {
                    web_return.given_name = new PBString("N");
                }
                // Check if Customer Title is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(4)];
                // Column 4 governs the preferred title.
                if (current_field == new PBString("M"))
                {
                    web_return.pref_title = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).pref_title) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).pref_title == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Title; ");
                    }
                }
                else
                {
                    web_return.pref_title = new PBString("N");
                }
                // Check if Customer Telephone is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(5)];
                // Column 5 governs the telephone number.
                if (current_field == new PBString("M"))
                {
                    web_return.telephone = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).telephone) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).telephone == new PBString(""))
                    {
                        name_type = name_type + new PBString("Telephone number; ");
                    }
                }
                else
                {
                    web_return.telephone = new PBString("N");
                }
                // Check if Customer Type is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(6)];
                // Column 6 is checked against the customer's name_type. The no-customer branch
                // below does not look at this column.
                if (current_field == new PBString("M"))
                {
                    web_return.name_type = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).name_type) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).name_type == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Type; ");
                    }
                }
                else
                {
                    web_return.name_type = new PBString("N");
                }
                // Check if Customer Work Phone is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(22)];
                // Columns 22 to 26 cover work phone, mobile, fax, email and company, in that
                // order.
                if (current_field == new PBString("M"))
                {
                    web_return.work_phone = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).work_phone) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).work_phone == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Work phone number; ");
                    }
                }
                else
                {
                    web_return.work_phone = new PBString("N");
                }
                // Check if Customer Mobile No is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(23)];
                if (current_field == new PBString("M"))
                {
                    web_return.mobile_no = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).mobile_no) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).mobile_no == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Mobile number; ");
                    }
                }
                else
                {
                    web_return.mobile_no = new PBString("N");
                }
                // Check if Customer Fax No is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(24)];
                if (current_field == new PBString("M"))
                {
                    web_return.fax = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).fax_no) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).fax_no == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Fax number; ");
                    }
                }
                else
                {
                    web_return.fax = new PBString("N");
                }
                // Check if Customer Email is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(25)];
                if (current_field == new PBString("M"))
                {
                    web_return.email_address = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).email_address) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).email_address == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Email; ");
                    }
                }
                else
                {
                    web_return.email_address = new PBString("N");
                }
                // Check if Customer Company is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(26)];
                if (current_field == new PBString("M"))
                {
                    web_return.company_name = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).company_name) | ((c__customer_name_details)((PBArray)web.customer_name_det)[(PBLong)new PBInt(1)]).company_name == new PBString(""))
                    {
                        name_type = name_type + new PBString("Customer Company; ");
                    }
                }
                else
                {
                    web_return.company_name = new PBString("N");
                }
            }
            else
            {
                // New Customer - all fields must be Mandatory
                if (((PBString)((PBArray)field_layout)[(PBLong)new PBInt(1)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(2)] == new PBString("M")) | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(4)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(5)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(22)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(23)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(24)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(25)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(26)] == new PBString("M"))
                {
                    // No customer details were sent. If any of columns 1, 2, 4, 5 or 22 to 26 is
                    // mandatory, one "Customer Name; " label is reported and the flags come from
                    // the layout alone. Example: with only column 5 set to "M", the result gets
                    // "Customer Name; ", telephone "Y" and every other name flag "N".
                    name_type = name_type + new PBString("Customer Name; ");
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(1)] == new PBString("M"))
                    {
                        web_return.surname = new PBString("Y");
                    }
                    else
                    {
                        web_return.surname = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(2)] == new PBString("M"))
                    {
                        web_return.given_name = new PBString("Y");
                    }
                    else
                    {
                        web_return.given_name = new PBString("N");
                    }
                    // Initials, column 3, gets a flag here even though it does not trigger the
                    // label above.
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(3)] == new PBString("M"))
                    {
                        web_return.initials = new PBString("Y");
                    }
                    else
                    {
                        web_return.initials = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(4)] == new PBString("M"))
                    {
                        web_return.pref_title = new PBString("Y");
                    }
                    else
                    {
                        web_return.pref_title = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(5)] == new PBString("M"))
                    {
                        web_return.telephone = new PBString("Y");
                    }
                    else
                    {
                        web_return.telephone = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(22)] == new PBString("M"))
                    {
                        web_return.work_phone = new PBString("Y");
                    }
                    else
                    {
                        web_return.work_phone = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(23)] == new PBString("M"))
                    {
                        web_return.mobile_no = new PBString("Y");
                    }
                    else
                    {
                        web_return.mobile_no = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(24)] == new PBString("M"))
                    {
                        web_return.fax = new PBString("Y");
                    }
                    else
                    {
                        web_return.fax = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(25)] == new PBString("M"))
                    {
                        web_return.email_address = new PBString("Y");
                    }
                    else
                    {
                        web_return.email_address = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(26)] == new PBString("M"))
                    {
                        web_return.company_name = new PBString("Y");
                    }
                    else
                    {
                        web_return.company_name = new PBString("N");
                    }
                }
                else
                {
                    // No name column is mandatory, so every name flag listed is "N".
                    // web_return.name_type is not assigned on this path.
                    web_return.surname = new PBString("N");
                    web_return.given_name = new PBString("N");
                    web_return.initials = new PBString("N");
                    web_return.pref_title = new PBString("N");
                    web_return.telephone = new PBString("N");
                    web_return.work_phone = new PBString("N");
                    web_return.mobile_no = new PBString("N");
                    web_return.fax = new PBString("N");
                    web_return.email_address = new PBString("N");
                    web_return.company_name = new PBString("N");
                }
            }
            // When address rows exist, only the first address_det entry is checked.
            if (PBSystemFunctions.UpperBound(web.address_det) > (PBLong)new PBInt(0))
            {
                // Check if House Name is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(7)];
                // Column 7 governs the house number.
                if (current_field == new PBString("M"))
                {
                    web_return.house_no = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_number) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_number == new PBString(""))
                    {
                        name_type = name_type + new PBString("House number; ");
                    }
                }
                else
                {
                    web_return.house_no = new PBString("N");
                }
                // Check if House Suffix is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(8)];
                // Column 8 governs the house suffix.
                if (current_field == new PBString("M"))
                {
                    web_return.house_suffix = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_suffix) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).house_suffix == new PBString(""))
                    {
                        name_type = name_type + new PBString("House suffix; ");
                    }
                }
                else
                {
                    web_return.house_suffix = new PBString("N");
                }
                // Check if Street Name is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(9)];
                // Columns 9 and 10 cover street name and street type.
                if (current_field == new PBString("M"))
                {
                    web_return.street_name = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_name) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_name == new PBString(""))
                    {
                        name_type = name_type + new PBString("Street name; ");
                    }
                }
                else
                {
                    web_return.street_name = new PBString("N");
                }
                // Check if Street Type is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(10)];
                if (current_field == new PBString("M"))
                {
                    web_return.street_type = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_type) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).street_type == new PBString(""))
                    {
                        name_type = name_type + new PBString("Street Type; ");
                    }
                }
                else
                {
                    web_return.street_type = new PBString("N");
                }
                // Check if Locality is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(11)];
                // Column 11 governs the locality.
                if (current_field == new PBString("M"))
                {
                    web_return.locality = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).locality) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).locality == new PBString(""))
                    {
                        name_type = name_type + new PBString("Locality; ");
                    }
                }
                else
                {
                    web_return.locality = new PBString("N");
                }
                // Check if Address Desription is displayed
                current_field = (PBString)((PBArray)field_layout)[(PBLong)new PBInt(12)];
                // Column 12 governs the address description. It is checked only when address rows
                // were sent.
                if (current_field == new PBString("M"))
                {
                    web_return.address_description = new PBString("Y");
                    if (PBSystemFunctions.IsNull(((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).address_desc) | ((c__address_details)((PBArray)web.address_det)[(PBLong)new PBInt(1)]).address_desc == new PBString(""))
                    {
                        name_type = name_type + new PBString("Address description; ");
                    }
                }
                else
                {
                    web_return.address_description = new PBString("N");
                }
            }
            else
            {
                // No address rows were sent. Any mandatory column among 7 to 11 produces one
                // "Address; " label, and the flags come from the layout. Column 12 plays no part,
                // and address_description is not assigned on this path.
                if (((PBString)((PBArray)field_layout)[(PBLong)new PBInt(7)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(8)] == new PBString("M")) | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(9)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(10)] == new PBString("M") | (PBString)((PBArray)field_layout)[(PBLong)new PBInt(11)] == new PBString("M"))
                {
                    name_type = name_type + new PBString("Address; ");
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(7)] == new PBString("M"))
                    {
                        web_return.house_no = new PBString("Y");
                    }
                    else
                    {
                        web_return.house_no = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(8)] == new PBString("M"))
                    {
                        web_return.house_suffix = new PBString("Y");
                    }
                    else
                    {
                        web_return.house_suffix = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(9)] == new PBString("M"))
                    {
                        web_return.street_name = new PBString("Y");
                    }
                    else
                    {
                        web_return.street_name = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(10)] == new PBString("M"))
                    {
                        web_return.street_type = new PBString("Y");
                    }
                    else
                    {
                        web_return.street_type = new PBString("N");
                    }
                    if ((PBString)((PBArray)field_layout)[(PBLong)new PBInt(11)] == new PBString("M"))
                    {
                        web_return.locality = new PBString("Y");
                    }
                    else
                    {
                        web_return.locality = new PBString("N");
                    }
                }
                else
                {
                    // No address column is mandatory, so the five address flags are "N".
                    web_return.house_no = new PBString("N");
                    web_return.house_suffix = new PBString("N");
                    web_return.street_name = new PBString("N");
                    web_return.street_type = new PBString("N");
                    web_return.locality = new PBString("N");
                }
            }
            // A non-empty problem list replaces "SUCCESS". For example, a missing function plus a
            // missing telephone gives "Function; Telephone number; ".
            if (name_type != new PBString(""))
            {
                training_catalogue_resource = name_type;
            }
            // ws_message is written here only when field_layout has entries. The failed-login path
            // had already stored the login message at the top.
            web_return.ws_message = training_catalogue_resource;
        }
        // The caller gets the flags and the message even when problems were found. Only the
        // message text distinguishes success from failure.
        return web_return;
    }
}
