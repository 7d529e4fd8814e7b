/*
 * Runs the business directory side of a web portal: it turns portal input into service requests,
 * pending directory rows and portal links, and reports back through a c__ws_result. Every
 * statement goes through the application's shared sqlca transaction, and after each write the code
 * commits on SQLCode 0 and rolls back otherwise. uo_new_bus_directory and uo_modify_bus_directory
 * each build a text description and call uo_create_bus_request. They then read the new request id
 * back out of ws_message and store it on the sr_bus_dir_dets_pending row for that name. By
 * convention ws_status is 0 for success and -1 for failure, and ws_message carries either the
 * request id as text or an error message.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_business_directory", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_business_directory : PBNonVisualObject
{
    /// <summary>
    /// Creates a service request of the type configured for business triggers and returns the new
    /// request id as text in ws_message. It may attach the customer from sr_new_name and may switch
    /// on e-mail notification for the request. The result is -1 when no service or request code is
    /// configured. When the request creator returns a non-positive id, neither ws_status nor
    /// ws_message is set here.
    /// </summary>
    [PBFunction("uo_create_bus_request", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result uo_create_bus_request(PBLong name_id, PBString req_desc)
    {
        PBLong l_request_id = PBLong.DefaultValue;
        PBString l_entry_type = PBString.DefaultValue;
        PBString l_service_code = PBString.DefaultValue;
        PBString l_request_code = PBString.DefaultValue;
        PBString l_function_code = PBString.DefaultValue;
        PBString l_notify_type = PBString.DefaultValue;
        PBString l_notify_ind = PBString.DefaultValue;
        PBString l_cust_notify = PBString.DefaultValue;
        PBString l_surname = PBString.DefaultValue;
        PBString l_given_names = PBString.DefaultValue;
        PBString l_email_add = PBString.DefaultValue;
        // The result object is created up front and returned on every path, so callers always
        // receive an instance, even when nothing was written to it.
        c__ws_result lnv_ws_return = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
        c__request_creation lnv_request_creation = (c__request_creation) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__request_creation));
        c__request_input lnv_request_input = (c__request_input) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__request_input));
        c__oblelix lnv_create = null;
        IPBValue[] lv_inputs;
        // PBSQL.Select fills the output array slots, not the locals. The locals only seed the
        // slots and give the data types, so each value has to be read back out of lv_outputs after
        // the call, as the following lines do.
        IPBValue[] lv_outputs = new IPBValue[4]
        {
            l_entry_type,
            l_service_code,
            l_request_code,
            l_function_code
        };
        // Reads the entry, service, request and function codes for the BUSINESS trigger type.
        // These codes decide what kind of request gets created. The four outputs come back in the
        // same order as the select list.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[1]
        {
            "select entry_type,service_code,request_code,function_code     from sr_portal_srf    where trigger_type = 'BUSINESS' "
        }, null), new DBOutputVarInfo[4]
        {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        }), null, lv_outputs, new PBDataType[4]
        {
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String
        }, c__traveller.GetCurrentApplication().sqlca);
        l_entry_type = (PBString) lv_outputs[0];
        l_service_code = (PBString) lv_outputs[1];
        l_request_code = (PBString) lv_outputs[2];
        l_function_code = (PBString) lv_outputs[3];
        // Goes ahead only when both the service code and the request code are non-null and
        // non-empty. The function code is not checked and is passed on as read, even if it is
        // empty or null.
        if ((bool) (!(PBSystemFunctions.IsNull((PBAny) l_service_code) | l_service_code == new PBString("")) & !(PBSystemFunctions.IsNull((PBAny) l_request_code) | l_request_code == new PBString(""))))
        {
            // The c__oblelix instance performs the actual request creation through createrequest.
            // It is created only on this path, so it is never used when the configuration is
            // missing.
            lnv_create = (c__oblelix) this.CreateInstance(typeof (c__oblelix));
            lnv_request_input.service_type = l_service_code;
            lnv_request_input.request_type = l_request_code;
            lnv_request_input.function_type = l_function_code;
            // The issue type is fixed and the channel fields are set to PORTAL, so every request
            // made here is labelled the same way whatever the caller passes.
            lnv_request_input.issue_type = new PBString("GENERAL");
            lnv_request_input.how_received = new PBString("PORTAL");
            lnv_request_input.input_by = new PBString("PORTAL");
            lnv_request_input.centre = new PBString("PORTAL");
            // An empty or null description is replaced by a fixed verification text, so the
            // request always has a description.
            if (!(bool) (PBSystemFunctions.IsNull((PBAny) req_desc) | req_desc == new PBString("")))
                lnv_request_input.request_description = req_desc;
            else
                lnv_request_input.request_description = new PBString("Please verify Business Directory");
            // A null or zero name_id skips all customer lookups. In that case the request is
            // created with no customer details attached, and notify_customer is not set by this
            // method.
            if (!(bool) (PBSystemFunctions.IsNull((PBAny) name_id) | name_id == (PBLong) new PBInt(0)))
            {
                lv_outputs = new IPBValue[1] { l_notify_type };
                // Reads the notification type from sr_parameters. The select has no filter, and
                // the value becomes the name_type of the attached customer entry.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[1]
                {
                    "select wb_ntype     from sr_parameters "
                }, null), new DBOutputVarInfo[1]
                {
                    new DBOutputVarInfo(false)
                }), null, lv_outputs, new PBDataType[1]
                {
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                l_notify_type = (PBString) lv_outputs[0];
                // A null notification type is turned into an empty string before it is stored on
                // the customer entry.
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_notify_type))
                    l_notify_type = new PBString("");
                lv_inputs = new IPBValue[1] { name_id };
                lv_outputs = new IPBValue[3]
                {
                    l_surname,
                    l_given_names,
                    l_email_add
                };
                // Reads the surname, given names and e-mail address of name_id from sr_new_name.
                // These fill the single customer entry that is appended to customer_name_det just
                // below.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
                {
                    "select surname,given_names,email_address     from sr_new_name    where name_id = ",
                    " "
                }, lv_inputs), new DBOutputVarInfo[3]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }), lv_inputs, lv_outputs, new PBDataType[3]
                {
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                l_surname = (PBString) lv_outputs[0];
                l_given_names = (PBString) lv_outputs[1];
                l_email_add = (PBString) lv_outputs[2];
                ((c__customer_name_details) ((PBArray) lnv_request_input.customer_name_det)[lnv_request_input.customer_name_det.Extend((int) (PBLong) new PBInt(1))]).name_id = name_id;
                ((c__customer_name_details) ((PBArray) lnv_request_input.customer_name_det)[lnv_request_input.customer_name_det.Extend((int) (PBLong) new PBInt(1))]).surname = l_surname;
                ((c__customer_name_details) ((PBArray) lnv_request_input.customer_name_det)[lnv_request_input.customer_name_det.Extend((int) (PBLong) new PBInt(1))]).given_names = l_given_names;
                ((c__customer_name_details) ((PBArray) lnv_request_input.customer_name_det)[lnv_request_input.customer_name_det.Extend((int) (PBLong) new PBInt(1))]).email_address = l_email_add;
                ((c__customer_name_details) ((PBArray) lnv_request_input.customer_name_det)[lnv_request_input.customer_name_det.Extend((int) (PBLong) new PBInt(1))]).name_type = l_notify_type;
                // Customer notification is requested only on this branch, that is, only when a
                // customer has been attached to the request.
                lnv_request_input.notify_customer = new PBString("Y");
            }
            // createrequest builds the request from lnv_request_input, and its returned object is
            // cloned into lnv_request_creation. A positive request_id is taken as success.
            lnv_request_creation = (c__request_creation) PBSystemFunctions.PBClone((PBPowerObject) lnv_create.createrequest(lnv_request_input));
            l_request_id = lnv_request_creation.request_id;
            // The steps below, including the success result, run only for a positive id. Any other
            // value leaves the result object as it was first created.
            if ((bool) (l_request_id > (PBLong) new PBInt(0)))
            {
                lv_inputs = new IPBValue[1] { l_request_id };
                lv_outputs = new IPBValue[4]
                {
                    l_notify_ind,
                    l_service_code,
                    l_request_code,
                    l_function_code
                };
                // Reads the stored request back from sr_requests. This gets its current notify
                // indicator and overwrites the three codes with the values actually saved for the
                // request, which the notification lookup below then uses.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
                {
                    "select notify_cust_ind,service_code,request_code,function_code     from sr_requests    where request_id = ",
                    " "
                }, lv_inputs), new DBOutputVarInfo[4]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }), lv_inputs, lv_outputs, new PBDataType[4]
                {
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String,
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                l_notify_ind = (PBString) lv_outputs[0];
                l_service_code = (PBString) lv_outputs[1];
                l_request_code = (PBString) lv_outputs[2];
                l_function_code = (PBString) lv_outputs[3];
                // Notification setup is attempted only when the request is not yet marked for
                // notification, meaning the indicator is null, empty or N.
                if ((bool) (PBSystemFunctions.IsNull((PBAny) l_notify_ind) | l_notify_ind == new PBString("") | l_notify_ind == new PBString("N")))
                {
                    lv_inputs = new IPBValue[3]
                    {
                        l_service_code,
                        l_request_code,
                        l_function_code
                    };
                    lv_outputs = new IPBValue[1] { l_cust_notify };
                    // Looks up the notification type for this service, request and function
                    // combination in sr_cust_notify, restricted to position_no 0. The three codes
                    // are bound into the placeholders in that order.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4]
                    {
                        "select oi_notify_type     from sr_cust_notify    where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        "    and position_no = 0    and (assign_code <> '' or assign_code is not null)   and (action_code <> '' or action_code is not null)"
                    }, lv_inputs), new DBOutputVarInfo[1]
                    {
                        new DBOutputVarInfo(false)
                    }), lv_inputs, lv_outputs, new PBDataType[1]
                    {
                        PBDataType.String
                    }, c__traveller.GetCurrentApplication().sqlca);
                    l_cust_notify = (PBString) lv_outputs[0];
                    // Only the value E causes the request to be updated. Any other value, or no
                    // matching row, leaves notify_cust_ind unchanged.
                    if ((bool) (l_cust_notify == new PBString("E")))
                    {
                        // AutoCommit is turned off so that the update below stays uncommitted
                        // until the explicit Commit or Rollback that follows it.
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        lv_inputs = new IPBValue[2] { l_cust_notify, l_request_id };
                        // Stores the notification type, which is E at this point, as
                        // notify_cust_ind on the new request.
                        PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[3]
                        {
                            "update sr_requests    set notify_cust_ind = ",
                            "    where request_id = ",
                            " "
                        }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
                        // Commits when the update succeeds and rolls back otherwise. A failed
                        // notification update still ends with a success result, because the
                        // request itself already exists.
                        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        else
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
                // A successful call reports status 0 and the request id as text. For example,
                // request id 1234 gives ws_message "1234", which the callers turn back into a
                // number with Long.
                lnv_ws_return.ws_status = (PBLong) new PBInt(0);
                lnv_ws_return.ws_message = PBSystemFunctions.String((PBAny) l_request_id);
            }
        }
        else
        {
            // The SRF configuration is missing or incomplete, so no request is attempted and the
            // caller gets -1 along with an administrator message.
            lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
            lnv_ws_return.ws_message = new PBString("Error - No SRF details setup to create the request. Please see your System Administrator");
        }
        return lnv_ws_return;
    }

    /// <summary>
    /// Registers a new business directory entry for a portal user. It creates a new customer name
    /// for the business and inserts a pending row with status D. It then raises a verification
    /// request, moves the row to P, and links the portal user to the new name through
    /// sr_portal_link.
    /// </summary>
    [PBFunction("uo_new_bus_directory", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result uo_new_bus_directory(c__bus_dir_input a_input, PBString portal_user, PBLong name_id, PBString mode)
    {
        PBLong l_request_id = PBLong.DefaultValue;
        PBLong l_name_id = PBLong.DefaultValue;
        PBLong l_rec_count = PBLong.DefaultValue;
        PBLong l_bus_name_id = PBLong.DefaultValue;
        PBString l_request_desc = PBString.DefaultValue;
        PBString l_surname = PBString.DefaultValue;
        PBString l_given_names = PBString.DefaultValue;
        PBString l_company = PBString.DefaultValue;
        PBString l_email_add = PBString.DefaultValue;
        PBString l_company_name = PBString.DefaultValue;
        PBString l_house_no = PBString.DefaultValue;
        PBString l_street_name = PBString.DefaultValue;
        PBString l_suburb = PBString.DefaultValue;
        PBString l_postcode = PBString.DefaultValue;
        PBString l_telephone = PBString.DefaultValue;
        PBString l_heard = PBString.DefaultValue;
        PBString l_mobile = PBString.DefaultValue;
        PBString l_work = PBString.DefaultValue;
        PBString l_street_type = PBString.DefaultValue;
        PBString l_address = PBString.DefaultValue;
        PBString l_address_2 = PBString.DefaultValue;
        PBString l_password = PBString.DefaultValue;
        PBString l_link_key = PBString.DefaultValue;
        PBString l_full_name = PBString.DefaultValue;
        c__ws_result lnv_ws_return = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
        c__ws_result lnv_request_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
        c__ws_result lnv_new_name = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
        // Looks up the caller's own name record (name_id), which supplies the contact person's
        // names and e-mail for the new entry.
        IPBValue[] lv_inputs = new IPBValue[1] { name_id };
        IPBValue[] lv_outputs = new IPBValue[4]
        {
            l_surname,
            l_given_names,
            l_company,
            l_email_add
        };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
        {
            "select surname,given_names,company_name,email_address     from sr_new_name    where name_id = ",
            " "
        }, lv_inputs), new DBOutputVarInfo[4]
        {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)
        }), lv_inputs, lv_outputs, new PBDataType[4]
        {
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String
        }, c__traveller.GetCurrentApplication().sqlca);
        l_surname = (PBString) lv_outputs[0];
        l_given_names = (PBString) lv_outputs[1];
        l_company = (PBString) lv_outputs[2];
        l_email_add = (PBString) lv_outputs[3];
        // Null name parts are turned into empty strings before they are joined into l_full_name.
        // For example, given names "Ann" with a null surname gives "Ann ".
        if ((bool) PBSystemFunctions.IsNull((PBAny) l_surname))
            l_surname = new PBString("");
        if ((bool) PBSystemFunctions.IsNull((PBAny) l_given_names))
            l_given_names = new PBString("");
        l_full_name = l_given_names + new PBString(" ") + l_surname;
        lv_inputs = new IPBValue[1] { portal_user };
        lv_outputs = new IPBValue[1] { l_password };
        // Fetches the portal user's password, which is copied into the pending directory row
        // together with the e-mail address, used as user_id.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
        {
            "select password     from sr_portal_user    where portal_id = ",
            " "
        }, lv_inputs), new DBOutputVarInfo[1]
        {
            new DBOutputVarInfo(false)
        }), lv_inputs, lv_outputs, new PBDataType[1]
        {
            PBDataType.String
        }, c__traveller.GetCurrentApplication().sqlca);
        l_password = (PBString) lv_outputs[0];
        // Takes the business fields from the input object. Null address parts are blanked further
        // down, before the address is assembled.
        l_company_name = a_input.bus_name;
        l_house_no = a_input.bus_house_no;
        l_street_name = a_input.bus_street_name;
        l_street_type = a_input.bus_street_type;
        l_suburb = a_input.bus_suburb;
        l_postcode = a_input.bus_postcode;
        l_heard = a_input.bus_heard;
        l_telephone = a_input.bus_telephone;
        l_mobile = a_input.bus_mobile;
        l_work = a_input.bus_work;
        lv_inputs = new IPBValue[3]
        {
            l_surname,
            l_given_names,
            l_company_name
        };
        lv_outputs = new IPBValue[1] { l_rec_count };
        // Counts sr_new_name rows with the same surname, given names and company name, compared
        // case-insensitively through upper(). Any count above 0 rejects the registration before
        // anything is written.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[4]
        {
            "select count (name_id)    from sr_new_name    where upper (surname)= upper (",
            ")and upper (given_names)= upper (",
            ")and upper (company_name)= upper (",
            ")"
        }, lv_inputs), new DBOutputVarInfo[1]
        {
            new DBOutputVarInfo(false)
        }), lv_inputs, lv_outputs, new PBDataType[1]
        {
            PBDataType.Long
        }, c__traveller.GetCurrentApplication().sqlca);
        l_rec_count = (PBLong) lv_outputs[0];
        if ((bool) (l_rec_count > (PBLong) new PBInt(0)))
        {
            lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
            lnv_ws_return.ws_message = new PBString("Business Directory entry already exists!, unable to create business directory info!");
        }
        else
        {
            // Creates a new customer name for the business through f_new_customer_name, passing 0
            // as the id. The new name id comes back in ws_status, and it becomes the key of the
            // pending row and of the portal link.
            lnv_new_name = (c__ws_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_new_customer_name.f_new_customer_name((PBLong) new PBInt(0), l_surname, l_given_names, new PBString(""), new PBString(""), l_telephone, l_work, l_mobile, new PBString(""), l_email_add, l_company_name, new PBString("")));
            l_name_id = lnv_new_name.ws_status;
            lv_inputs = new IPBValue[1] { name_id };
            lv_outputs = new IPBValue[1] { l_bus_name_id };
            // Checks whether the caller's name_id already has a live sr_bus_dir_dets row. It is
            // SQLCode that decides the outcome here: 0 means a row was found, and l_bus_name_id is
            // not used for the decision.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
            {
                "select name_id     from sr_bus_dir_dets    where name_id = ",
                " "
            }, lv_inputs), new DBOutputVarInfo[1]
            {
                new DBOutputVarInfo(false)
            }), lv_inputs, lv_outputs, new PBDataType[1]
            {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            l_bus_name_id = (PBLong) lv_outputs[0];
            // A null result is normalised to 0.
            if ((bool) PBSystemFunctions.IsNull((PBAny) l_bus_name_id))
                l_bus_name_id = (PBLong) new PBInt(0);
            // A found row ends the method with -1 and the duplicate message. Nothing after this
            // point runs, so no pending row, request or link is written.
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
                lnv_ws_return.ws_message = new PBString("Business Directory entry already exists!, unable to create business directory info!");
                return lnv_ws_return;
            }
            // Null address parts are blanked so the concatenation below does not become null.
            if ((bool) PBSystemFunctions.IsNull((PBAny) l_house_no))
                l_house_no = new PBString("");
            if ((bool) PBSystemFunctions.IsNull((PBAny) l_street_name))
                l_street_name = new PBString("");
            if ((bool) PBSystemFunctions.IsNull((PBAny) l_street_type))
                l_street_type = new PBString("");
            // Builds one address line from house number, street name and street type. For example
            // "12", "High" and "" give "12 High " before Trim and "12 High" after it.
            l_address = PBSystemFunctions.Trim(l_house_no + new PBString(" ") + l_street_name + new PBString(" ") + l_street_type);
            l_address_2 = new PBString("");
            // The nine inputs fill the placeholders in order: name_id, user_id (the e-mail),
            // password, heard_about, the two address lines, suburb, postcode and portal_id.
            // status_ind is the literal D, and web_url and category_1 are empty literals.
            lv_inputs = new IPBValue[9]
            {
                l_name_id,
                l_email_add,
                l_password,
                l_heard,
                l_address,
                l_address_2,
                l_suburb,
                l_postcode,
                portal_user
            };
            // Inserts the new entry into sr_bus_dir_dets_pending with status D. It becomes P only
            // after a verification request has been created.
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[10]
            {
                "insert into sr_bus_dir_dets_pending (name_id,user_id,password,status_ind,heard_about,po_addr_1,po_addr_2,po_suburb,po_pcode,portal_id,web_url,category_1)values    (",
                ",",
                ",",
                ",'D',",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",'','')"
            }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
            // On a successful insert the result is set to success now, and the steps below can
            // only change the message.
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                lnv_ws_return.ws_status = (PBLong) new PBInt(0);
                lnv_ws_return.ws_message = new PBString("");
                // The portal link key is the new name id as text, and it is used by the
                // sr_portal_link insert further down.
                l_link_key = PBSystemFunctions.String((PBAny) l_name_id);
                // The pending row is committed before the request is created. That way it stays in
                // place even if request creation or the later updates fail.
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                // Null fields are blanked so the request description does not become null.
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_company_name))
                    l_company_name = new PBString("");
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_address))
                    l_address = new PBString("");
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_suburb))
                    l_suburb = new PBString("");
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_postcode))
                    l_postcode = new PBString("");
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_heard))
                    l_heard = new PBString("");
                // The description has a "Company Name", "Name", "Heard of" and "Address" layout.
                // The address is house, street and type, followed by suburb and postcode,
                // separated by spaces.
                l_request_desc = new PBString("Company Name: ") + l_company_name + new PBString("\r\n") + new PBString("Name: ") + l_full_name + new PBString("\r\n") + new PBString("Heard of: ") + l_heard + new PBString("Address: ") + l_address + new PBString(" ") + l_suburb + new PBString(" ") + l_postcode;
                // The request is raised with the caller's name_id, not the new business name id,
                // so the caller's details are the ones attached as the customer on the request.
                lnv_request_result = (c__ws_result) PBSystemFunctions.PBClone((PBPowerObject) this.uo_create_bus_request(name_id, l_request_desc));
                // Long converts the returned message back to a number. An error text or an empty
                // message converts to 0, which skips the update below.
                l_request_id = PBSystemFunctions.Long((PBAny) lnv_request_result.ws_message);
                if ((bool) (l_request_id > (PBLong) new PBInt(0)))
                {
                    lv_inputs = new IPBValue[2] { l_request_id, l_name_id };
                    // Records the request id on the pending row and moves it from D to P, matching
                    // it by the new name id.
                    PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[3]
                    {
                        "update sr_bus_dir_dets_pending    set request_id = ",
                        ",   status_ind = 'P'    where name_id = ",
                        " "
                    }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
                    if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    else
                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // The success message becomes the request id as text. When no request was
                    // created the message stays empty and the status stays 0.
                    lnv_ws_return.ws_message = PBSystemFunctions.String((PBAny) l_request_id);
                }
                // Links the portal user to the new name under service BUSINESS with active_ind Y.
                // The database's newid() generates the link id. This runs whether or not a request
                // was created, and its outcome does not change the result.
                lv_inputs = new IPBValue[2] { portal_user, l_link_key };
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[3]
                {
                    "insert into sr_portal_link (plink_guid,portal_id,service_name,link_key,active_ind)   values (newid (),",
                    ",'BUSINESS',",
                    ",'Y')"
                }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
                if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                else
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                // An insert failure reports the SQL error text with -1 and rolls back. No request
                // or link is attempted in that case.
                lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
                lnv_ws_return.ws_message = new PBString("Create failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return lnv_ws_return;
    }

    /// <summary>
    /// Saves edited business details into sr_bus_dir_dets_pending, updating the row if one exists
    /// and inserting it otherwise. It then stores a decoded logo when one is given, and marks the
    /// live sr_bus_dir_dets row P. When none of these steps failed, it raises a verification
    /// request and records its id.
    /// </summary>
    [PBFunction("uo_modify_bus_directory", PBModifier.None, PBFunctionType.Function)]
    public virtual c__ws_result uo_modify_bus_directory(c__business_details bus_det, PBString mode)
    {
        PBLong l_name_id = PBLong.DefaultValue;
        PBLong l_rec_count = PBLong.DefaultValue;
        PBLong l_pending_id = PBLong.DefaultValue;
        PBLong l_request_id = PBLong.DefaultValue;
        PBString l_error_msg = PBString.DefaultValue;
        PBString l_po_addr_1 = PBString.DefaultValue;
        PBString l_po_addr_2 = PBString.DefaultValue;
        PBString l_suburb = PBString.DefaultValue;
        PBString l_postcode = PBString.DefaultValue;
        PBString l_web_url = PBString.DefaultValue;
        PBString l_email_add = PBString.DefaultValue;
        PBString l_telephone = PBString.DefaultValue;
        PBString l_company_name = PBString.DefaultValue;
        PBString l_service_desc = PBString.DefaultValue;
        PBString l_company_desc = PBString.DefaultValue;
        PBString l_category_1 = PBString.DefaultValue;
        PBString l_category_2 = PBString.DefaultValue;
        PBString l_category_3 = PBString.DefaultValue;
        PBString l_category_4 = PBString.DefaultValue;
        PBString l_pay_cash = PBString.DefaultValue;
        PBString l_pay_cheque = PBString.DefaultValue;
        PBString l_pay_eftpos = PBString.DefaultValue;
        PBString l_pay_visa = PBString.DefaultValue;
        PBString l_pay_master = PBString.DefaultValue;
        PBString l_pay_amex = PBString.DefaultValue;
        PBString l_pay_bpay = PBString.DefaultValue;
        PBString l_pay_ppal = PBString.DefaultValue;
        PBString l_status = PBString.DefaultValue;
        PBString l_user_id = PBString.DefaultValue;
        PBString l_password = PBString.DefaultValue;
        PBString l_eb_ind = PBString.DefaultValue;
        PBString l_search_string = PBString.DefaultValue;
        PBString l_heard = PBString.DefaultValue;
        PBString l_logo = PBString.DefaultValue;
        PBString l_request_desc = PBString.DefaultValue;
        PBString l_surname = PBString.DefaultValue;
        PBString l_given_names = PBString.DefaultValue;
        PBString l_full_name = PBString.DefaultValue;
        PBBlob lb_blob = PBBlob.DefaultValue;
        PBBoolean lb_modified = PBBoolean.DefaultValue;
        c__ws_result lnv_ws_return = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
        c__ws_result lnv_request_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
        // Copies every field from bus_det into locals. These locals are then bound as statement
        // inputs.
        l_name_id = bus_det.name_id;
        l_po_addr_1 = bus_det.po_addr_1;
        l_po_addr_2 = bus_det.po_addr_2;
        l_suburb = bus_det.po_suburb;
        l_postcode = bus_det.po_pcode;
        l_category_1 = bus_det.category_1;
        l_category_2 = bus_det.category_2;
        l_category_3 = bus_det.category_3;
        l_category_4 = bus_det.category_4;
        l_web_url = bus_det.web_url;
        l_service_desc = bus_det.service_desc;
        l_company_desc = bus_det.company_desc;
        l_eb_ind = bus_det.ebulletin_ind;
        l_user_id = bus_det.user_id;
        l_status = bus_det.status_ind;
        l_search_string = bus_det.search_string;
        l_pay_cash = bus_det.pay_cash;
        l_pay_cheque = bus_det.pay_cheque;
        l_pay_eftpos = bus_det.pay_eftpos;
        l_pay_visa = bus_det.pay_visa;
        l_pay_master = bus_det.pay_master;
        l_pay_amex = bus_det.pay_amex;
        l_pay_bpay = bus_det.pay_bpay;
        l_pay_ppal = bus_det.pay_ppal;
        l_email_add = bus_det.email_address;
        l_company_name = bus_det.company_name;
        l_telephone = bus_det.telephone;
        l_logo = bus_det.business_logo;
        l_password = bus_det.password;
        // Checks whether a pending row already exists for this name. SQLCode 0 means found, and
        // that decides between update and insert.
        IPBValue[] lv_inputs = new IPBValue[1] { bus_det.name_id };
        IPBValue[] lv_outputs = new IPBValue[1] { l_pending_id };
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
        {
            "select name_id     from sr_bus_dir_dets_pending    where name_id = ",
            " "
        }, lv_inputs), new DBOutputVarInfo[1]
        {
            new DBOutputVarInfo(false)
        }), lv_inputs, lv_outputs, new PBDataType[1]
        {
            PBDataType.Long
        }, c__traveller.GetCurrentApplication().sqlca);
        l_pending_id = (PBLong) lv_outputs[0];
        // An existing pending row is updated in place, and any other SQLCode leads to an insert.
        // In both cases status_ind is written as the literal P.
        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
        {
            // The 27 inputs follow the SET list order, and the last one, l_name_id, fills the
            // WHERE placeholder. heard_about is not part of this update.
            lv_inputs = new IPBValue[27]
            {
                l_po_addr_1,
                l_po_addr_2,
                l_suburb,
                l_postcode,
                l_web_url,
                l_service_desc,
                l_company_desc,
                l_category_1,
                l_category_2,
                l_category_3,
                l_category_4,
                l_pay_cash,
                l_pay_cheque,
                l_pay_eftpos,
                l_pay_visa,
                l_pay_master,
                l_pay_amex,
                l_pay_bpay,
                l_pay_ppal,
                l_user_id,
                l_password,
                l_eb_ind,
                l_search_string,
                l_company_name,
                l_email_add,
                l_telephone,
                l_name_id
            };
            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[28]
            {
                "update sr_bus_dir_dets_pending set    po_addr_1 = ",
                ",   po_addr_2 = ",
                ",   po_suburb = ",
                ",   po_pcode = ",
                ",   web_url = ",
                ",   service_desc = ",
                ",   company_desc = ",
                ",   category_1 = ",
                ",   category_2 = ",
                ",   category_3 = ",
                ",   category_4 = ",
                ",   pay_cash = ",
                ",   pay_cheque = ",
                ",   pay_eftpos = ",
                ",   pay_visa = ",
                ",   pay_master = ",
                ",   pay_amex = ",
                ",   pay_bpay = ",
                ",   pay_ppal = ",
                ",   status_ind = 'P',   user_id = ",
                ",   password = ",
                ",   ebulletin_ind = ",
                ",   search_string = ",
                ",   company_name = ",
                ",   email_address = ",
                ",   telephone = ",
                "    where name_id = ",
                " "
            }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
            // A failure here does not stop the method. lb_modified records that some step failed,
            // and later failures overwrite the message, so only the last error text is kept.
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                lnv_ws_return.ws_message = new PBString("Database error adding pending info: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                lb_modified = new PBBoolean(true);
            }
        }
        else
        {
            // The 28 inputs follow the column list in order. The literal P for status_ind sits
            // between pay_ppal and user_id, so all 29 columns are covered.
            lv_inputs = new IPBValue[28]
            {
                l_name_id,
                l_po_addr_1,
                l_po_addr_2,
                l_suburb,
                l_postcode,
                l_web_url,
                l_service_desc,
                l_company_desc,
                l_category_1,
                l_category_2,
                l_category_3,
                l_category_4,
                l_pay_cash,
                l_pay_cheque,
                l_pay_eftpos,
                l_pay_visa,
                l_pay_master,
                l_pay_amex,
                l_pay_bpay,
                l_pay_ppal,
                l_user_id,
                l_password,
                l_eb_ind,
                l_search_string,
                l_heard,
                l_email_add,
                l_telephone,
                l_company_name
            };
            // The value fragments mirror the column list. If a column or an input is added, both
            // this list and lv_inputs have to change at the same position.
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[29]
            {
                "insert INTO sr_bus_dir_dets_pending    (name_id,po_addr_1,po_addr_2,po_suburb,po_pcode,web_url,service_desc,company_desc,category_1,category_2,category_3,   category_4,pay_cash,pay_cheque,pay_eftpos,pay_visa,pay_master,pay_amex,pay_bpay,pay_ppal,status_ind,user_id,password,   ebulletin_ind,search_string,heard_about,email_address,telephone,company_name)   VALUES (",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",   ",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",   'P',",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ",",
                ")"
            }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                lnv_ws_return.ws_message = new PBString("Database error adding pending info: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                lb_modified = new PBBoolean(true);
            }
        }
        // Logo handling runs only when business_logo is a non-empty string. An empty logo leaves
        // any stored image as it is.
        if ((bool) (l_logo != new PBString("")))
        {
            // The D direction decodes the Base64 text into lb_blob. A return value of 1 means
            // success, and any other value puts the converter's error text in l_error_msg.
            l_rec_count = c__f_rs_base64_converter.f_rs_base64_converter(new PBString("D"), ref l_logo, ref lb_blob, ref l_error_msg);
            // A decode failure returns at once with that error. The pending row written above is
            // already committed, and the status update and request are skipped.
            if ((bool) (l_rec_count != (PBLong) new PBInt(1)))
            {
                lnv_ws_return.ws_message = l_error_msg;
                lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
                return lnv_ws_return;
            }
            lv_inputs = new IPBValue[2] { lb_blob, l_name_id };
            // The blob is written with a separate updateblob statement keyed on name_id. It
            // therefore needs the pending row saved above to exist.
            PBSQL.UpdateBlob(PBSession.CurrentSession.rtthis, new DBStatement(new string[3]
            {
                "updateblob sr_bus_dir_dets_pending SET business_logo = ",
                "    WHERE name_id = ",
                " "
            }, lv_inputs), lv_inputs, lb_blob, c__traveller.GetCurrentApplication().sqlca);
            if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                lnv_ws_return.ws_message = new PBString("Database error adding image: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                lb_modified = new PBBoolean(true);
            }
        }
        lv_inputs = new IPBValue[1] { l_name_id };
        // Marks the live directory entry P, matched by name_id. This status change is committed on
        // its own, whatever happened to the image.
        PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[2]
        {
            "update sr_bus_dir_dets set status_ind = 'P' where name_id = ",
            " "
        }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
        {
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        else
        {
            lnv_ws_return.ws_message = new PBString("Database error updating pending status: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            lnv_ws_return.ws_status = (PBLong) new PBInt(-1);
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            lb_modified = new PBBoolean(true);
        }
        // mode is overwritten here, so the upper-case check below always sees SUBMIT, and only
        // lb_modified decides whether a request is raised.
        mode = new PBString("SUBMIT");
        // A request is created only when the pending save, the image and the status update all
        // succeeded without a database error.
        if ((bool) (lb_modified == new PBBoolean(false)))
        {
            if ((bool) (PBSystemFunctions.Upper(mode) == new PBString("SUBMIT")))
            {
                lv_inputs = new IPBValue[1] { l_name_id };
                lv_outputs = new IPBValue[2] { l_surname, l_given_names };
                // Reads the contact person's names for the description. Nulls are blanked below so
                // the full name does not become null.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
                {
                    "select surname,given_names     from sr_new_name    where name_id = ",
                    " "
                }, lv_inputs), new DBOutputVarInfo[2]
                {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)
                }), lv_inputs, lv_outputs, new PBDataType[2]
                {
                    PBDataType.String,
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                l_surname = (PBString) lv_outputs[0];
                l_given_names = (PBString) lv_outputs[1];
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_surname))
                    l_surname = new PBString("");
                if ((bool) PBSystemFunctions.IsNull((PBAny) l_given_names))
                    l_given_names = new PBString("");
                l_full_name = l_given_names + new PBString(" ") + l_surname;
                // Uses the same layout as uo_new_bus_directory, but the address part is po_addr_1
                // followed by suburb and postcode.
                l_request_desc = new PBString("Company Name: ") + l_company_name + new PBString("\r\n") + new PBString("Name: ") + l_full_name + new PBString("\r\n") + new PBString("Heard of: ") + l_heard + new PBString("Address: ") + l_po_addr_1 + new PBString(" ") + l_suburb + new PBString(" ") + l_postcode;
                // Here the request is raised for the business name id itself, and the result is
                // parsed with Long in the same way as in uo_new_bus_directory.
                lnv_request_result = (c__ws_result) PBSystemFunctions.PBClone((PBPowerObject) this.uo_create_bus_request(l_name_id, l_request_desc));
                l_request_id = PBSystemFunctions.Long((PBAny) lnv_request_result.ws_message);
                if ((bool) (l_request_id > (PBLong) new PBInt(0)))
                {
                    // Stores the request id on the pending row and keeps it at P.
                    lv_inputs = new IPBValue[2] { l_request_id, l_name_id };
                    PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[3]
                    {
                        "update sr_bus_dir_dets_pending    set request_id = ",
                        ",   status_ind = 'P'    where name_id = ",
                        " "
                    }, lv_inputs), lv_inputs, c__traveller.GetCurrentApplication().sqlca);
                    if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
                        PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    else
                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    lnv_ws_return.ws_message = PBSystemFunctions.String((PBAny) l_request_id);
                }
            }
        }
        // When all steps succeed, the message is the new request id. When any step fails, the
        // result carries -1 and the last error text.
        return lnv_ws_return;
    }

    /// <summary>
    /// Runs the base creation first and then fires the constructor event, so constructor script
    /// sees a fully created object.
    /// </summary>
    [PBEvent("create")]
    public override void create()
    {
        base.create();
        this.TriggerEvent(new PBString("constructor"));
    }

    /// <summary>
    /// Fires the destructor event before the base teardown, so destructor script still runs against
    /// a live object.
    /// </summary>
    [PBEvent("destroy")]
    public override void destroy()
    {
        this.TriggerEvent(new PBString("destructor"));
        base.destroy();
    }

    public c__nvo_business_directory()
    {
        // _init sets up the object's runtime state on construction.
        this._init();
    }

    /// <summary>
    /// Converts a PowerBuilder any into this type. An unbounded any array is unpacked into a new
    /// instance, and any other value is cast directly.
    /// </summary>
    public static explicit operator c__nvo_business_directory(PBAny v)
    {
        if (v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray other = (PBUnboundedAnyArray)v.Value;
            c__nvo_business_directory nvo_business_directory = new c__nvo_business_directory();
            // FromUnboundedAnyArray returning more than 0 means the array filled the instance.
            // Otherwise the conversion yields null rather than a half-filled object.
            if (nvo_business_directory.FromUnboundedAnyArray(other) > 0)
                return nvo_business_directory;
            return null;
        }
        return (c__nvo_business_directory) v.Value;
    }
}
