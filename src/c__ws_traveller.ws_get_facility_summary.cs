
/*
 * Builds a facility summary for a web-service caller. It checks the supplied credentials, then
 * reads the facility record, its type description, responsible officer and address, the count of
 * linked requests, the request rows, the facility notes and the facility user-defined fields, and
 * returns them all in one c__facility_details object. A failed login returns early, before any
 * connection is started. Otherwise a second transaction copied from sqlca is started; the notes
 * cursor and the field-value lookup run on it, and every other query runs on sqlca. Locals are
 * reused across sections, so each section's values are copied into the result before the next
 * section overwrites them.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
    /// <summary>
    /// A max_req of 0 returns every linked request; any other value limits the request rows to that
    /// many through "select top N", while request_cnt still counts every linked request.
    /// </summary>
    [PBFunctionAttribute("ws_get_facility_summary", PBModifier.None, PBFunctionType.Function)]
    public virtual c__facility_details ws_get_facility_summary(PBString user_id, PBString password, PBLong facility_id, PBLong max_req)
    {
        PBLong ll_status = 0;
        // A null or 0 address_id means the facility has no address, and the address lookup is
        // skipped.
        PBLong ll_address_id = 0;
        // ll_num_req is the running row count for each of the three result arrays and doubles as
        // the element index being written; it is reset to 0 before the notes and the user-defined
        // fields are read.
        PBLong ll_num_req = 0;
        PBLong ll_request_id = 0;
        PBLong ll_link_id = 0;
        PBLong ll_order_no = 0;
        PBLong ll_udf_no = 0;
        PBLong ll_pos = 0;
        PBLong ll_request_cnt = 0;
        // The login message is kept to the end, where it decides whether sqlca is disconnected.
        PBString ls_ws_message = "";
        PBString ls_facility_name = "";
        PBString ls_facility_no = "";
        PBString ls_facility_desc = "";
        PBString ls_facility_type_desc = "";
        PBString ls_surname = "";
        PBString ls_sql = "";
        PBString ls_text = "";
        PBString ls_service_name = "";
        PBString ls_request_name = "";
        PBString ls_function_name = "";
        PBString ls_finalised_ind = "";
        PBString ls_in_time_ind = "";
        PBString ls_escalated_ind = "";
        PBString ls_udf_data = "";
        PBString ls_udf_type = "";
        PBString ls_udf_name = "";
        PBString ls_input_by_name = "";
        PBString ls_facility_type = "";
        PBString ls_responsible_code = "";
        PBString ls_officer_name = "";
        PBString ls_given_names = "";
        PBString ls_houseno = "";
        PBString ls_houseno_suffix = "";
        PBString ls_street = "";
        PBString ls_streettype = "";
        PBString ls_locality = "";
        PBString ls_postcode = "";
        PBString ls_active_ind = "";
        PBString ls_property_no = "";
        PBBoolean lb_validated = false;
        PBDateTime ldt_request_time = DateTime.MinValue;
        PBDateTime ldt_booked_time = DateTime.MinValue;
        PBDateTime ldt_status_time = DateTime.MinValue;
        PBDateTime ldt_set_date = DateTime.MinValue;
        PBDateTime ldt_from_time = DateTime.MinValue;
        PBDateTime ldt_to_time = DateTime.MinValue;
        // lnv_login is replaced by the clone on the next step; lnv_facility is the object returned
        // on both return paths.
        c__login_result lnv_login = (c__login_result)this.CreateInstance(typeof(c__login_result));
        c__facility_details lnv_facility = (c__facility_details)this.CreateInstance(typeof(c__facility_details));
        PBTransaction ltro_transaction = null;
        DBCursor czr_requests = null;
        DBCursor czr_notes = null;
        DBCursor czr_udfs = null;
        IPBValue[] la_outputs = null;
        // The cloned login result supplies the validated flag, status and message; only the
        // failure branch passes the status and message through to the result.
        lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login.validated;
        ll_status = lnv_login.ws_status;
        ls_ws_message = lnv_login.ws_message;
        // Returning here, before ltro_transaction exists, leaves every field of the result except
        // ws_message and ws_status at its default.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            lnv_facility.ws_message = ls_ws_message;
            lnv_facility.ws_status = ll_status;
            return lnv_facility;
        }
        // ltro_transaction takes DBMS, Database, LogID, LogPass and DBParm from sqlca and is
        // connected by Start, so it has its own SQLCode, separate from sqlca's.
        ltro_transaction = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
        ltro_transaction.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        ltro_transaction.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        ltro_transaction.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        ltro_transaction.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        ltro_transaction.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltro_transaction, c__traveller.GetCurrentApplication().FreeDBLibraries);
        // Embedded selects take their output variables in la_outputs and write the fetched values
        // back into its slots, so each slot is read back into its local after the call; the slot
        // order must match both the column order and the PBDataType list.
        la_outputs = new IPBValue[] {ls_facility_name, ls_facility_type, ls_facility_no, ls_facility_desc, ls_active_ind, ll_address_id, ls_responsible_code};
        // Reads the facility row by facility_id on sqlca; the seven outputs feed the name, type
        // code, number, description, active flag, address id and responsible code.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select facility_name,facility_type,facility_no,facility_desc,active_ind,address_id,responsible_code     from sr_new_facility    where facility_id = ", " "}, new IPBValue[] {facility_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {facility_id}, la_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_facility_name = (PBString)la_outputs[0];
        ls_facility_type = (PBString)la_outputs[1];
        ls_facility_no = (PBString)la_outputs[2];
        ls_facility_desc = (PBString)la_outputs[3];
        ls_active_ind = (PBString)la_outputs[4];
        ll_address_id = (PBLong)la_outputs[5];
        ls_responsible_code = (PBString)la_outputs[6];
        // A null name, number or description becomes an empty string before it is copied into the
        // result.
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_name))
        {
            ls_facility_name = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_no))
        {
            ls_facility_no = new PBString("");
        }
        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_facility_desc))
        {
            ls_facility_desc = new PBString("");
        }
        // A null or empty active indicator defaults to "N".
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_active_ind) | ls_active_ind == new PBString("")))
        {
            ls_active_ind = new PBString("N");
        }
        // The type description starts empty and is looked up only when a type code is present; the
        // result's facility_type receives this description, not the code itself.
        ls_facility_type_desc = new PBString("");
        if ((bool)(!(PBSystemFunctions.IsNull((PBAny)ls_facility_type) | ls_facility_type == new PBString(""))))
        {
            la_outputs = new IPBValue[] {ls_facility_type_desc};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select code_desc     from sr_common_codes    where code_code = ", "    and code_type = '37' "}, new IPBValue[] {ls_facility_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_facility_type}, la_outputs, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_facility_type_desc = (PBString)la_outputs[0];
        }
        ls_officer_name = new PBString("");
        // The officer name stays empty unless the facility has a non-empty responsible code.
        if ((bool)(!(PBSystemFunctions.IsNull((PBAny)ls_responsible_code) | ls_responsible_code == new PBString(""))))
        {
            la_outputs = new IPBValue[] {ls_surname, ls_given_names};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {ls_responsible_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {ls_responsible_code}, la_outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_surname = (PBString)la_outputs[0];
            ls_given_names = (PBString)la_outputs[1];
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
            {
                ls_surname = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
            {
                ls_given_names = new PBString("");
            }
            // Null name parts become empty before joining, and Trim removes the separator space
            // when a part is missing, so empty given names plus a surname give the surname alone
            // with no leading space.
            ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
        }
        // The address fields are preset to empty so the result holds empty strings when there is
        // no address; ls_property_no is not preset here and keeps its declared empty value.
        ls_houseno = new PBString("");
        ls_houseno_suffix = new PBString("");
        ls_street = new PBString("");
        ls_streettype = new PBString("");
        ls_locality = new PBString("");
        ls_postcode = new PBString("");
        // The address is read only for a non-null, non-zero address_id; all seven columns,
        // including the house number, are fetched as strings.
        if ((bool)(!(PBSystemFunctions.IsNull((PBAny)ll_address_id) | ll_address_id == (PBLong)new PBInt(0))))
        {
            la_outputs = new IPBValue[] {ls_houseno, ls_houseno_suffix, ls_street, ls_streettype, ls_locality, ls_postcode, ls_property_no};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no     from sr_new_address    where address_id = ", " "}, new IPBValue[] {ll_address_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {ll_address_id}, la_outputs, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_houseno = (PBString)la_outputs[0];
            ls_houseno_suffix = (PBString)la_outputs[1];
            ls_street = (PBString)la_outputs[2];
            ls_streettype = (PBString)la_outputs[3];
            ls_locality = (PBString)la_outputs[4];
            ls_postcode = (PBString)la_outputs[5];
            ls_property_no = (PBString)la_outputs[6];
        }
        // When the suffix is null or empty the house number is copied into it: house number "12"
        // with an empty suffix gives house_suffix "12", and with no address both stay empty.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_houseno_suffix) | ls_houseno_suffix == new PBString("")))
        {
            ls_houseno_suffix = ls_houseno;
        }
        // The facility fields are copied into the result at this point because ls_officer_name,
        // ls_responsible_code and ls_active_ind are reused by the request and notes loops below
        // and would otherwise be overwritten.
        lnv_facility.facility_id = facility_id;
        lnv_facility.facility_name = ls_facility_name;
        lnv_facility.facility_no = ls_facility_no;
        lnv_facility.facility_type = ls_facility_type_desc;
        lnv_facility.address_id = ll_address_id;
        lnv_facility.active_ind = ls_active_ind;
        lnv_facility.officer_name = ls_officer_name;
        lnv_facility.house_number = ls_houseno;
        lnv_facility.house_suffix = ls_houseno_suffix;
        lnv_facility.street_name = ls_street;
        lnv_facility.street_type = ls_streettype;
        lnv_facility.locality = ls_locality;
        lnv_facility.postcode = ls_postcode;
        lnv_facility.property_no = ls_property_no;
        lnv_facility.facility_desc = ls_facility_desc;
        la_outputs = new IPBValue[] {ll_request_cnt};
        // Counts every request joined to the facility through sr_req_facilities, regardless of
        // max_req: with 30 linked requests and max_req 5, request_cnt is 30 and request_dets gets
        // at most 5 entries.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select count (sr_req_facilities.request_id)    from sr_req_facilities    join sr_requests on sr_req_facilities.request_id = sr_requests.request_id    where facility_id = ", " "}, new IPBValue[] {facility_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {facility_id}, la_outputs, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
        ll_request_cnt = (PBLong)la_outputs[0];
        lnv_facility.request_cnt = ll_request_cnt;
        // Both branches build the same query, with facility_id appended as text; the only
        // difference is the prefix, so max_req 5 gives "select top 5 sr_requests.request_id, ...".
        // The officer columns are built with ISNULL, so a row with neither name part yields a
        // single space rather than null. The service type join is inner, so a request whose
        // service code has no sr_service_types row is counted above but not listed.
        if ((bool)(max_req == (PBLong)new PBInt(0)))
        {
            ls_sql = new PBString("select sr_requests.request_id, ") + new PBString("service_name, request_name, function_name, ") + new PBString("request_time, ") + new PBString("booked_time, ") + new PBString("status_time, ") + new PBString("finalised_ind, ") + new PBString("in_time_ind, ") + new PBString("escalated_ind, ") + new PBString("'Req Officer' = isnull(sr_responsible.given_names, '')+ ' ' + ISNULL(sr_responsible.surname, ''), ") + new PBString("'Input Officer' = ISNULL(a.given_names, '') + ' ' + ISNULL(a.surname, '') ") + new PBString("from sr_req_facilities ") + new PBString("join sr_requests on sr_req_facilities.request_id = sr_requests.request_id ") + new PBString("join sr_service_types on sr_requests.service_code = sr_service_types.service_code ") + new PBString("left outer join sr_request_types on sr_requests.service_code = sr_request_types.service_code ") + new PBString("\tand sr_requests.request_code = sr_request_types.request_code ") + new PBString("left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code ") + new PBString("and sr_requests.request_code = sr_request_fncts.request_code ") + new PBString("and sr_requests.function_code = sr_request_fncts.function_code ") + new PBString("left outer join sr_responsible on sr_requests.responsible_code = sr_responsible.responsible_code ") + new PBString("left outer join sr_responsible a on sr_requests.received_by = a.responsible_code ") + new PBString("where sr_req_facilities.facility_id = ") + PBSystemFunctions.String((PBAny)facility_id);
        }
        else
        {
            ls_sql = new PBString("select top ") + PBSystemFunctions.String((PBAny)max_req) + new PBString(" sr_requests.request_id, ") + new PBString("service_name, request_name, function_name, ") + new PBString("request_time, ") + new PBString("booked_time, ") + new PBString("status_time, ") + new PBString("finalised_ind, ") + new PBString("in_time_ind, ") + new PBString("escalated_ind, ") + new PBString("'Req Officer' = isnull(sr_responsible.given_names, '')+ ' ' + ISNULL(sr_responsible.surname, ''), ") + new PBString("'Input Officer' = ISNULL(a.given_names, '') + ' ' + ISNULL(a.surname, '') ") + new PBString("from sr_req_facilities ") + new PBString("join sr_requests on sr_req_facilities.request_id = sr_requests.request_id ") + new PBString("join sr_service_types on sr_requests.service_code = sr_service_types.service_code ") + new PBString("left outer join sr_request_types on sr_requests.service_code = sr_request_types.service_code ") + new PBString("\tand sr_requests.request_code = sr_request_types.request_code ") + new PBString("left outer join sr_request_fncts on sr_requests.service_code = sr_request_fncts.service_code ") + new PBString("and sr_requests.request_code = sr_request_fncts.request_code ") + new PBString("and sr_requests.function_code = sr_request_fncts.function_code ") + new PBString("left outer join sr_responsible on sr_requests.responsible_code = sr_responsible.responsible_code ") + new PBString("left outer join sr_responsible a on sr_requests.received_by = a.responsible_code ") + new PBString("where sr_req_facilities.facility_id = ") + PBSystemFunctions.String((PBAny)facility_id);
        }
        czr_requests = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
        // The built query is prepared into sqlsa against sqlca, and the cursor is then opened on
        // that prepared statement, so Prepare has to run before the open.
        Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
        if (object.ReferenceEquals(czr_requests, null))
        {
            czr_requests = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
        }
        Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_requests, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_c1"), null);
        // The do-while fetches before testing, so the final fetch, which sets a nonzero SQLCode
        // once the rows run out, is skipped by the inner check and then ends the loop: three rows
        // mean four fetches and three entries.
        do
        {
            // ls_officer_name now receives each request's officer column, which is why the
            // facility's officer name was copied into the result before this loop.
            la_outputs = new IPBValue[] {ll_request_id, ls_service_name, ls_request_name, ls_function_name, ldt_request_time, ldt_booked_time, ldt_status_time, ls_finalised_ind, ls_in_time_ind, ls_escalated_ind, ls_officer_name, ls_input_by_name};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_requests, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, la_outputs);
            ll_request_id = (PBLong)la_outputs[0];
            ls_service_name = (PBString)la_outputs[1];
            ls_request_name = (PBString)la_outputs[2];
            ls_function_name = (PBString)la_outputs[3];
            ldt_request_time = (PBDateTime)la_outputs[4];
            ldt_booked_time = (PBDateTime)la_outputs[5];
            ldt_status_time = (PBDateTime)la_outputs[6];
            ls_finalised_ind = (PBString)la_outputs[7];
            ls_in_time_ind = (PBString)la_outputs[8];
            ls_escalated_ind = (PBString)la_outputs[9];
            ls_officer_name = (PBString)la_outputs[10];
            ls_input_by_name = (PBString)la_outputs[11];
            // Only a fetch that set sqlca.SQLCode to 0 produces an entry; any other code also ends
            // the loop.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
            {
                // Each field write passes the same ll_num_req to Extend, so all twelve fields of a
                // row land in one element, the first row in element 1.
                ll_num_req = ll_num_req + 1;
                // Missing indicators default to finalised "N", escalated "N" and in time "Y".
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_finalised_ind) | ls_finalised_ind == new PBString("")))
                {
                    ls_finalised_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_escalated_ind) | ls_escalated_ind == new PBString("")))
                {
                    ls_escalated_ind = new PBString("N");
                }
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_in_time_ind) | ls_in_time_ind == new PBString("")))
                {
                    ls_in_time_ind = new PBString("Y");
                }
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).request_id = ll_request_id;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).service_name = ls_service_name;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).request_name = ls_request_name;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).function_name = ls_function_name;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).request_datetime = ldt_request_time;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).due_datetime = ldt_booked_time;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).status_datetime = ldt_status_time;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).finalised_ind = ls_finalised_ind;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).in_time_ind = ls_in_time_ind;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).escalated_ind = ls_escalated_ind;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).officer_responsible_name = ls_officer_name;
                ((c__request_details)((PBArray)lnv_facility.request_dets)[lnv_facility.request_dets.Extend((int)ll_num_req)]).input_by_name = ls_input_by_name;
            }
        } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));

        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_requests);
        // Resetting the counter makes the notes start again at element 1 of note_dets.
        ll_num_req = (PBLong)new PBInt(0);
        if (object.ReferenceEquals(czr_notes, null))
        {
            // The notes cursor binds facility_id and runs on ltro_transaction, so its loop tests
            // ltro_transaction.SQLCode instead of sqlca's.
            czr_notes = new DBCursor("__DBVARPrefix_c2", new string[] {"select link_id,set_date,responsible_code,active_ind,from_time,to_time,active_ind    from sr_facility_spec    where facility_id = ", " "}, new IPBValue[] {facility_id}, ltro_transaction);
            if (object.ReferenceEquals(czr_notes, null))
            {
                czr_notes = new DBCursor("__DBVARPrefix_c2", new string[] {"select link_id,set_date,responsible_code,active_ind,from_time,to_time,active_ind    from sr_facility_spec    where facility_id = ", " "}, new IPBValue[] {facility_id}, ltro_transaction);
            }
        }
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_notes);
        do
        {
            // The select lists active_ind twice, so both the fourth and seventh columns are read
            // into ls_active_ind, and the seventh is the value stored. ls_responsible_code and
            // ls_active_ind reuse the facility's variables, which were already copied into the
            // result.
            la_outputs = new IPBValue[] {ll_link_id, ldt_set_date, ls_responsible_code, ls_active_ind, ldt_from_time, ldt_to_time, ls_active_ind};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_notes, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String}, la_outputs);
            ll_link_id = (PBLong)la_outputs[0];
            ldt_set_date = (PBDateTime)la_outputs[1];
            ls_responsible_code = (PBString)la_outputs[2];
            ls_active_ind = (PBString)la_outputs[3];
            ldt_from_time = (PBDateTime)la_outputs[4];
            ldt_to_time = (PBDateTime)la_outputs[5];
            ls_active_ind = (PBString)la_outputs[6];
            // A note entry is written only when the fetch on ltro_transaction set SQLCode to 0.
            if ((bool)(ltro_transaction.SQLCode == (PBLong)new PBInt(0)))
            {
                ll_num_req = ll_num_req + 1;
                // The note text comes from f_rs_get_addr_text called with the row's link_id, and
                // every entry is labelled with the note type "Facility".
                ls_text = c__f_rs_get_addr_text.f_rs_get_addr_text(ll_link_id);
                ((c__notes_details)((PBArray)lnv_facility.note_dets)[lnv_facility.note_dets.Extend((int)ll_num_req)]).note_type = new PBString("Facility");
                ((c__notes_details)((PBArray)lnv_facility.note_dets)[lnv_facility.note_dets.Extend((int)ll_num_req)]).set_date = ldt_set_date;
                ((c__notes_details)((PBArray)lnv_facility.note_dets)[lnv_facility.note_dets.Extend((int)ll_num_req)]).from_date = ldt_from_time;
                ((c__notes_details)((PBArray)lnv_facility.note_dets)[lnv_facility.note_dets.Extend((int)ll_num_req)]).to_date = ldt_to_time;
                ((c__notes_details)((PBArray)lnv_facility.note_dets)[lnv_facility.note_dets.Extend((int)ll_num_req)]).active_ind = ls_active_ind;
                ((c__notes_details)((PBArray)lnv_facility.note_dets)[lnv_facility.note_dets.Extend((int)ll_num_req)]).notes = ls_text;
                // The officer name is cleared, then set from f_rs_get_officer_name using this
                // note's responsible code, and stored as set_by.
                ls_officer_name = new PBString("");
                ls_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_responsible_code);
                ((c__notes_details)((PBArray)lnv_facility.note_dets)[lnv_facility.note_dets.Extend((int)ll_num_req)]).set_by = ls_officer_name;
            }
        } while ((bool)(ltro_transaction.SQLCode == (PBLong)new PBInt(0)));

        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_notes);
        // Resetting the counter makes the user-defined fields start again at element 1 of
        // udf_dets.
        ll_num_req = (PBLong)new PBInt(0);
        if (object.ReferenceEquals(czr_udfs, null))
        {
            // This cursor has no bound parameters: it lists every active field definition with
            // class code 'F' in order_no order, the same list for any facility, and it runs on
            // sqlca.
            czr_udfs = new DBCursor("__DBVARPrefix_c3", new string[] {"select udf_no,udf_name,udf_type,order_no from sr_gen_udf where class_code = 'F' and active_ind = 'Y' order by order_no asc "}, null, c__traveller.GetCurrentApplication().sqlca);
            if (object.ReferenceEquals(czr_udfs, null))
            {
                czr_udfs = new DBCursor("__DBVARPrefix_c3", new string[] {"select udf_no,udf_name,udf_type,order_no from sr_gen_udf where class_code = 'F' and active_ind = 'Y' order by order_no asc "}, null, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_udfs);
        do
        {
            la_outputs = new IPBValue[] {ll_udf_no, ls_udf_name, ls_udf_type, ll_order_no};
            Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_udfs, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long}, la_outputs);
            ll_udf_no = (PBLong)la_outputs[0];
            ls_udf_name = (PBString)la_outputs[1];
            ls_udf_type = (PBString)la_outputs[2];
            ll_order_no = (PBLong)la_outputs[3];
            // Each fetched definition gets an entry whether or not the facility has a stored
            // value; the lookup below fills udf_data.
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
            {
                ll_num_req = ll_num_req + 1;
                ((c__udf_details)((PBArray)lnv_facility.udf_dets)[lnv_facility.udf_dets.Extend((int)ll_num_req)]).udf_number = ll_udf_no;
                ((c__udf_details)((PBArray)lnv_facility.udf_dets)[lnv_facility.udf_dets.Extend((int)ll_num_req)]).udf_name = ls_udf_name;
                ((c__udf_details)((PBArray)lnv_facility.udf_dets)[lnv_facility.udf_dets.Extend((int)ll_num_req)]).udf_order = ll_order_no;
                ((c__udf_details)((PBArray)lnv_facility.udf_dets)[lnv_facility.udf_dets.Extend((int)ll_num_req)]).udf_type = ls_udf_type;
                la_outputs = new IPBValue[] {ls_udf_data};
                // The value lookup keys on facility_id, the field number, type and order under
                // class code 'A'. It runs on ltro_transaction, so sqlca.SQLCode still holds the
                // cursor's fetch result when the loop condition is tested.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select data_value     from sr_data_udf    where key_id = ", "    and class_code = 'A'    and udf_no = ", "    and udf_type = ", "    and order_no = ", " "}, new IPBValue[] {facility_id, ll_udf_no, ls_udf_type, ll_order_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {facility_id, ll_udf_no, ls_udf_type, ll_order_no}, la_outputs, new PBDataType[] {PBDataType.String}, ltro_transaction);
                ls_udf_data = (PBString)la_outputs[0];
                // A null value is stored as an empty string.
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_udf_data))
                {
                    ls_udf_data = new PBString("");
                }
                ((c__udf_details)((PBArray)lnv_facility.udf_dets)[lnv_facility.udf_dets.Extend((int)ll_num_req)]).udf_data = ls_udf_data;
            }
        } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));

        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, czr_udfs);
        // Pos returns 0 when "database" does not appear in the login message, and only in that
        // case is sqlca disconnected.
        ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
        if ((bool)(ll_pos == (PBLong)new PBInt(0)))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // ltro_transaction is stopped whenever the method gets past the login check, whatever the
        // login message says.
        Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ltro_transaction);
        return lnv_facility;
    }

}
