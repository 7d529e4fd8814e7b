/*
 * Builds a c__request_bookmarks object holding one service request's details as name and text
 * pairs. It reads the first row of a datastore retrieved by request id. It adds embedded SELECTs
 * against the application's sqlca for the how-received name, provider details, address
 * descriptions and user text fields. Helper methods supply other names, client and location
 * addresses, state and the latest action note, and global functions supply detail and instruction
 * text. Most null or empty text becomes a single space. The instance fields i_ds_req_details and
 * the istr_ address fields are written in place, so other members see them changed after the call.
 */
using System;

public partial class c__u_rs_nvo_dwsrv_output : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Takes the request id, which is the datastore's retrieval argument and the key for the
    /// embedded queries and helper calls. Always returns a bookmark object, even when no row is
    /// found. In that case most entries hold a single space, and the rest hold whatever the unread
    /// locals were declared with. Entries are written at positions 1 through 89 of bmarks, each
    /// with a fixed name and a string value.
    /// </summary>
    public virtual c__request_bookmarks of_get_bookmark_data(Sybase.PowerBuilder.PBLong a_req_id) {
        // The address id, location id and name id are read from the detail row and are the keys
        // for the later address, description and other-names lookups. If the row is never read
        // they stay at their declared defaults, and those defaults are what the lookups receive.
        Sybase.PowerBuilder.PBLong l_addr_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong l_loc_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong l_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Holds the location property number converted to a number. It is only used to decide
        // whether the three property strings get their tilde replacement.
        Sybase.PowerBuilder.PBLong l_proptype_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Holds the 1-based position of the first space in the given names. It is used to cut out
        // the first-name bookmark.
        Sybase.PowerBuilder.PBLong l_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        // A copy of a_req_id. It feeds the datastore Retrieve and the request_id bookmark, while
        // the embedded SQL and helper calls use a_req_id directly.
        Sybase.PowerBuilder.PBLong l_request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Text fields filled from the detail row, the embedded SELECTs and the helper calls. Most
        // pass through the null-or-empty-to-space rule before they are stored as bookmark data.
        Sybase.PowerBuilder.PBString l_pref_title = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_service_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_request_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_function_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_provider_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_responsible_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_priority_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_priority_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_status_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_received_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_acknowledge = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_received_by_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_centre = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_area = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_subarea_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_division = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_dep_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_surname = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_initials = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_email_address = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_company_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_fax_format = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_refer_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_sr_responsible_group_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_sr_responsible_location = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_received_by = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_not = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_off_not = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_in_time = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_escalated = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_finalised = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_sr_responsible_comments = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_received_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_request_date = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_request_time = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_due_date = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_due_time = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_status_date = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_status_time = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_req_text = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_instr_text = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_addr1 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_addr2 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_pcode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_contact = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_phone = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_prov_address = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_date_notified = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_client = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_other_names = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_address = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_client_map_ref = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_state = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_country = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_client_full_address = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_loc_state = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_property_status = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_property_address = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_owner_mail = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_loc_map_ref = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_owner_details = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_village = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_ward = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_lot_dp = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_location_address = Sybase.PowerBuilder.PBString.DefaultValue;
        // The five user text fields come from one sr_req_ufields row and become the utext1 to
        // utext5 bookmarks.
        Sybase.PowerBuilder.PBString l_utext1 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_utext2 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_utext3 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_utext4 = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_utext5 = Sybase.PowerBuilder.PBString.DefaultValue;
        // Holds the first word of the given names. It stays at its declared value when the given
        // names are blank, and an empty result is later turned into a single space.
        Sybase.PowerBuilder.PBString l_first_name = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString l_latest_action_note = Sybase.PowerBuilder.PBString.DefaultValue;
        // These datetime values are read raw from the detail row. Only their formatted string
        // forms are placed in bookmarks.
        Sybase.PowerBuilder.PBDateTime l_ldt_request_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime l_ldt_request_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime l_ldt_due_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime l_ldt_due_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime l_ldt_status_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime l_ldt_status_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // The notified date is formatted separately, further down, and is stored under the
        // prov_date bookmark.
        Sybase.PowerBuilder.PBDateTime l_ldt_date_notified = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // The result object is created through the current PowerBuilder session's CreateInstance
        // rather than with new. It is handed back to the caller at the end of the method.
        c__request_bookmarks l_bookm = (c__request_bookmarks)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_bookmarks));
        // The id is copied before retrieval so the Retrieve call and the request_id bookmark share
        // one value.
        l_request_id = a_req_id;
        // A fresh datastore is created on every call and assigned to the instance field. The
        // retrieved detail row therefore stays reachable through i_ds_req_details after this
        // method returns.
        i_ds_req_details = (Sybase.PowerBuilder.PBDataStore)base.CreateInstance(typeof(Sybase.PowerBuilder.PBDataStore));
        // The DataObject names the DataWindow definition whose columns are read by name below.
        // Every column string used in the reads must match a column in that definition.
        i_ds_req_details.DataObject = new Sybase.PowerBuilder.PBString("d_rs_req_details");
        // The datastore is bound to the application's sqlca transaction before Retrieve, because
        // Retrieve needs a transaction object. The embedded SELECTs below use the same sqlca, so
        // they run on the same connection.
        i_ds_req_details.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
        // Retrieves with the request id as the only retrieval argument; the empty PBAny array adds
        // no further arguments. The return value is not examined, and the row count check below
        // decides whether anything is read.
        i_ds_req_details.Retrieve((Sybase.PowerBuilder.PBAny)l_request_id, new Sybase.PowerBuilder.PBAny[0]);
        // The id test comes after the retrieval. For an id of zero or below, the Retrieve has
        // already run, but no column is copied into the locals. The rest of the method still runs,
        // so the bookmarks are built from declared defaults and single spaces.
        if ((bool)(a_req_id > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            // With zero rows the block is skipped, just as for a non-positive id. All values that
            // would come from the row keep their declared defaults.
            if ((bool)(i_ds_req_details.RowCount() > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                // Each read takes the named column from row 1 through the datastore's Object
                // indexer. If the retrieval returns several rows, only the first is ever used. The
                // address id keys both of_get_client_address and the client address-description
                // query.
                l_addr_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("address_id"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The location id keys of_get_location_address and the second address-description
                // query against sr_req_addrs.
                l_loc_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("location_id"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // Service, request and function names are blanked if null or empty. They become
                // the service_name, request_name and function_name bookmarks.
                l_service_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("service_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_request_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("request_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_function_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("function_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The service, request and function codes are read but never placed in a bookmark
                // here.
                l_service_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("service_code"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_request_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("request_code"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_function_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("function_code"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The provider number is not used directly as bookmark data. It is the key of the
                // sr_providers query that fills the prov_ bookmarks.
                l_provider_no = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("provider_no"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The provider name from the detail row feeds the provider bookmark. The
                // sr_providers lookup fills a separate local, whose value is not itself placed in
                // any bookmark.
                l_provider_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("provider_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_responsible_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("responsible_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_priority_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("priority_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_priority_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("priority_code"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_status_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("status_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The column named received lands in l_received_code. That code is the only key of
                // the sr_how_received lookup further down.
                l_received_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("received"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_acknowledge = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("acknowledge"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // This name goes to the bookmark called received_name. The looked-up
                // sr_how_received name goes to the one called received_by, so the two bookmark
                // names are crossed relative to the locals.
                l_received_by_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("received_by_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_centre = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("centre"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_area = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("area"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_subarea_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("subarea_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_division = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("division"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_dep_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("dep_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The column sr_requests_name_id supplies the name id passed with the request id
                // to of_get_other_names.
                l_name_id = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("sr_requests_name_id"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_surname = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("surname"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_given_names = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("given_names"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_initials = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("initials"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The preferred title is the first part of the composed client name, in both the
                // given-names and the initials form.
                l_pref_title = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("pref_title"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_telephone = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("telephone"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_work_phone = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("work_phone"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_mobile_no = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("mobile_no"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_fax_no = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("fax_no"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_email_address = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("email_address"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_company_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("company_name"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_fax_format = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("fax_format"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_refer_no = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("refer_no"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_name_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("name_type"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The responsible group code and location are read but not placed in any bookmark
                // by this method.
                l_sr_responsible_group_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("sr_responsible_group_code"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_sr_responsible_location = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("sr_responsible_location"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_received_by = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("received_by"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The provider and officer note columns are blanked when null or empty. They
                // become the prov_note and officer_note bookmarks.
                l_prov_not = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("prov_not"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_off_not = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("off_not"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_in_time = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("in_time"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_escalated = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("escalated"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_finalised = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("finalised"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The responsible comments column becomes the comments bookmark. It is not passed
                // through the space substitution, so it can reach the bookmark null or empty.
                l_sr_responsible_comments = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("sr_responsible_comments"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // Request date and request time are separate datetime columns. The date string is
                // taken from one and the time string from the other.
                l_ldt_request_date = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("request_date"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_ldt_request_time = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("request_time"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The booked date and time columns supply the due_date and due_time bookmarks.
                l_ldt_due_date = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("booked_date"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_ldt_due_time = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("booked_time"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The status date and time come from their own columns and are formatted with the
                // same patterns as the request date and time.
                l_ldt_status_date = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("status_date"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                l_ldt_status_time = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("status_time"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
                // The notified datetime is formatted after the provider lookup, with the date
                // pattern only. It is stored as prov_date.
                l_ldt_date_notified = (Sybase.PowerBuilder.PBDateTime)((Sybase.PowerBuilder.PBExtObject)i_ds_req_details.Object)[new Sybase.PowerBuilder.PBString("date_notified"), new Sybase.PowerBuilder.PBUInt((ushort)1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1) }), Sybase.PowerBuilder.PBBoolean.True];
            }
        }
        // Dates use a two-digit day, the full month name and a four-digit year. These formatted
        // strings are not blanked, so a missing datetime passes through as whatever String returns
        // for it.
        l_request_date = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_ldt_request_date, new Sybase.PowerBuilder.PBString("dd mmmm yyyy"));
        // Times use an hour without a leading zero, two-digit minutes and an AM/PM marker, for
        // example 9:05 AM or 11:30 PM.
        l_request_time = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_ldt_request_time, new Sybase.PowerBuilder.PBString("h:mm AM/PM"));
        // Due date and time follow the same two patterns, taken from the booked columns.
        l_due_date = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_ldt_due_date, new Sybase.PowerBuilder.PBString("dd mmmm yyyy"));
        l_due_time = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_ldt_due_time, new Sybase.PowerBuilder.PBString("h:mm AM/PM"));
        // Status date and time use the same patterns again.
        l_status_date = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_ldt_status_date, new Sybase.PowerBuilder.PBString("dd mmmm yyyy"));
        l_status_time = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_ldt_status_time, new Sybase.PowerBuilder.PBString("h:mm AM/PM"));
        // Each text field here becomes a single space when null or empty, so its bookmark carries
        // one character. Later tests, such as the given-names test and the house-suffix tests,
        // compare against a single space and rely on this having been done.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_centre) | l_centre == new Sybase.PowerBuilder.PBString(""))) {
            l_centre = new Sybase.PowerBuilder.PBString(" ");
        }
        // The received-by name from the detail row is blanked here. The looked-up received name is
        // not blanked anywhere.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_received_by_name) | l_received_by_name == new Sybase.PowerBuilder.PBString(""))) {
            l_received_by_name = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_service_name) | l_service_name == new Sybase.PowerBuilder.PBString(""))) {
            l_service_name = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_request_name) | l_request_name == new Sybase.PowerBuilder.PBString(""))) {
            l_request_name = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_function_name) | l_function_name == new Sybase.PowerBuilder.PBString(""))) {
            l_function_name = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_priority_name) | l_priority_name == new Sybase.PowerBuilder.PBString(""))) {
            l_priority_name = new Sybase.PowerBuilder.PBString(" ");
        }
        // The status name is blanked the same way before it becomes the status_name bookmark.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_status_name) | l_status_name == new Sybase.PowerBuilder.PBString(""))) {
            l_status_name = new Sybase.PowerBuilder.PBString(" ");
        }
        // Area and sub-area names become the area and sub_area bookmarks.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_area) | l_area == new Sybase.PowerBuilder.PBString(""))) {
            l_area = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_subarea_name) | l_subarea_name == new Sybase.PowerBuilder.PBString(""))) {
            l_subarea_name = new Sybase.PowerBuilder.PBString(" ");
        }
        // The refer number is blanked here and becomes the first entry in the bookmark list.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_refer_no) | l_refer_no == new Sybase.PowerBuilder.PBString(""))) {
            l_refer_no = new Sybase.PowerBuilder.PBString(" ");
        }
        // The finalised, in-time and escalated values are read as strings and blanked when empty.
        // They are stored unchanged otherwise.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_finalised) | l_finalised == new Sybase.PowerBuilder.PBString(""))) {
            l_finalised = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_in_time) | l_in_time == new Sybase.PowerBuilder.PBString(""))) {
            l_in_time = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_escalated) | l_escalated == new Sybase.PowerBuilder.PBString(""))) {
            l_escalated = new Sybase.PowerBuilder.PBString(" ");
        }
        // Only the detail-row provider name is blanked here. The prov_ values from sr_providers
        // get their own handling after that query.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_provider_name) | l_provider_name == new Sybase.PowerBuilder.PBString(""))) {
            l_provider_name = new Sybase.PowerBuilder.PBString(" ");
        }
        // The provider note feeds the prov_note bookmark.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_prov_not) | l_prov_not == new Sybase.PowerBuilder.PBString(""))) {
            l_prov_not = new Sybase.PowerBuilder.PBString(" ");
        }
        // The responsible officer's name feeds the rofficer bookmark.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_responsible_name) | l_responsible_name == new Sybase.PowerBuilder.PBString(""))) {
            l_responsible_name = new Sybase.PowerBuilder.PBString(" ");
        }
        // The officer note feeds the officer_note bookmark.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_off_not) | l_off_not == new Sybase.PowerBuilder.PBString(""))) {
            l_off_not = new Sybase.PowerBuilder.PBString(" ");
        }
        // The output array is seeded with the current local, and the embedded SELECT writes its
        // single result column into slot 0.
        Sybase.PowerBuilder.IPBValue[] l_received_out = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_received_name };
        // The statement text is split into fragments around its host variable. Here the received
        // code from the detail row sits between the where clause and the trailing space, and one
        // output descriptor matches the one selected column.
        Sybase.PowerBuilder.DB.DBStatement l_received_sql = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select received_name     from sr_how_received    where received_code = ", " " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_received_code }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
        // Runs the embedded SELECT on the application's sqlca, passing the input value, the output
        // array and a String type for the one output column. SQLCode is not checked after this
        // query.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_received_sql, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_received_code }, l_received_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        // The result is copied back from slot 0. When no row is found, the local holds whatever
        // the output slot holds after the failed select.
        l_received_name = (Sybase.PowerBuilder.PBString)(object)l_received_out[0];
        // Detail text and instruction text come from two global functions keyed by the request id.
        // They become the request_text and instr_text bookmarks.
        l_req_text = c__f_rs_get_detail_text.f_rs_get_detail_text(a_req_id);
        l_instr_text = c__f_rs_get_inst_text.f_rs_get_inst_text(a_req_id);
        // Both text values are blanked when null or empty, like the detail-row fields.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_req_text) | l_req_text == new Sybase.PowerBuilder.PBString(""))) {
            l_req_text = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_instr_text) | l_instr_text == new Sybase.PowerBuilder.PBString(""))) {
            l_instr_text = new Sybase.PowerBuilder.PBString(" ");
        }
        Sybase.PowerBuilder.IPBValue[] l_provider_out = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_prov_name, (Sybase.PowerBuilder.IPBValue)(object)l_prov_addr1, (Sybase.PowerBuilder.IPBValue)(object)l_prov_addr2, (Sybase.PowerBuilder.IPBValue)(object)l_prov_pcode, (Sybase.PowerBuilder.IPBValue)(object)l_prov_contact, (Sybase.PowerBuilder.IPBValue)(object)l_prov_phone };
        // The provider query is keyed by the provider number from the detail row. It is built the
        // same way as the received-name statement, with six output descriptors.
        Sybase.PowerBuilder.DB.DBStatement l_provider_sql = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select provider_name,address_line_1,address_line_2,postcode,contact_name,bh_telephone     from sr_providers    where provider_no = ", " " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_provider_no }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
        // The six String types match the six selected columns. Adding or removing a column means
        // changing the output array, the descriptors, the types and the index reads together.
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_provider_sql, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_provider_no }, l_provider_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        // Results are copied out by index, so index 0 is provider_name, 1 and 2 are the address
        // lines, 3 the postcode, 4 the contact and 5 the phone.
        l_prov_name = (Sybase.PowerBuilder.PBString)(object)l_provider_out[0];
        l_prov_addr1 = (Sybase.PowerBuilder.PBString)(object)l_provider_out[1];
        l_prov_addr2 = (Sybase.PowerBuilder.PBString)(object)l_provider_out[2];
        l_prov_pcode = (Sybase.PowerBuilder.PBString)(object)l_provider_out[3];
        l_prov_contact = (Sybase.PowerBuilder.PBString)(object)l_provider_out[4];
        l_prov_phone = (Sybase.PowerBuilder.PBString)(object)l_provider_out[5];
        // Any nonzero SQLCode, whether no matching provider row or a database error, replaces all
        // six provider values with single spaces. A missing provider therefore yields six blank
        // bookmarks.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            l_prov_name = new Sybase.PowerBuilder.PBString(" ");
            l_prov_addr1 = new Sybase.PowerBuilder.PBString(" ");
            l_prov_addr2 = new Sybase.PowerBuilder.PBString(" ");
            l_prov_pcode = new Sybase.PowerBuilder.PBString(" ");
            l_prov_contact = new Sybase.PowerBuilder.PBString(" ");
            l_prov_phone = new Sybase.PowerBuilder.PBString(" ");
        }
        // These checks cover a provider row that was found but has null or empty columns. Each
        // such column becomes a single space.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_prov_name) | l_prov_name == new Sybase.PowerBuilder.PBString(""))) {
            l_prov_name = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_prov_addr1) | l_prov_addr1 == new Sybase.PowerBuilder.PBString(""))) {
            l_prov_addr1 = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_prov_addr2) | l_prov_addr2 == new Sybase.PowerBuilder.PBString(""))) {
            l_prov_addr2 = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_prov_pcode) | l_prov_pcode == new Sybase.PowerBuilder.PBString(""))) {
            l_prov_pcode = new Sybase.PowerBuilder.PBString(" ");
        }
        l_prov_address = Sybase.PowerBuilder.PBSystemFunctions.Trim(l_prov_addr1) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_prov_addr2) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_prov_pcode);
        // Contact and phone are blanked after the address is built, because neither takes part in
        // it.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_prov_contact) | l_prov_contact == new Sybase.PowerBuilder.PBString(""))) {
            l_prov_contact = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_prov_phone) | l_prov_phone == new Sybase.PowerBuilder.PBString(""))) {
            l_prov_phone = new Sybase.PowerBuilder.PBString(" ");
        }
        // The notified date comes from the detail row, not from sr_providers, even though it is
        // stored under a prov_ bookmark name.
        l_date_notified = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_ldt_date_notified, new Sybase.PowerBuilder.PBString("dd mmmm yyyy"));
        // The client name parts are blanked first, because the client-name choice below compares
        // the given names with a single space.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_surname) | l_surname == new Sybase.PowerBuilder.PBString(""))) {
            l_surname = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_given_names) | l_given_names == new Sybase.PowerBuilder.PBString(""))) {
            l_given_names = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_initials) | l_initials == new Sybase.PowerBuilder.PBString(""))) {
            l_initials = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_pref_title) | l_pref_title == new Sybase.PowerBuilder.PBString(""))) {
            l_pref_title = new Sybase.PowerBuilder.PBString(" ");
        }
        // The name type becomes the cl_type bookmark.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_name_type) | l_name_type == new Sybase.PowerBuilder.PBString(""))) {
            l_name_type = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_telephone) | l_telephone == new Sybase.PowerBuilder.PBString(""))) {
            l_telephone = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_work_phone) | l_work_phone == new Sybase.PowerBuilder.PBString(""))) {
            l_work_phone = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_mobile_no) | l_mobile_no == new Sybase.PowerBuilder.PBString(""))) {
            l_mobile_no = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_fax_no) | l_fax_no == new Sybase.PowerBuilder.PBString(""))) {
            l_fax_no = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_email_address) | l_email_address == new Sybase.PowerBuilder.PBString(""))) {
            l_email_address = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_company_name) | l_company_name == new Sybase.PowerBuilder.PBString(""))) {
            l_company_name = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_name_type) | l_name_type == new Sybase.PowerBuilder.PBString(""))) {
            l_name_type = new Sybase.PowerBuilder.PBString(" ");
        }
        // Because null and empty given names have already become a single space, this one
        // comparison covers all three cases. The initials form of the name is used whenever the
        // given names are missing.
        if ((bool)(l_given_names == new Sybase.PowerBuilder.PBString(" "))) {
            // Builds title, initials and surname, each trimmed and joined by single spaces. For
            // "Mr", "J", "Smith" the result is "Mr J Smith". A blank title gives " J Smith", and
            // the leading space is removed by the Trim applied when the client bookmark is
            // written.
            l_client = Sybase.PowerBuilder.PBSystemFunctions.Trim(l_pref_title) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_initials) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_surname);
        }
        else {
            // Builds title, given names and surname. For "Ms", "Anne Marie", "Lee" the result is
            // "Ms Anne Marie Lee", keeping every given name.
            l_client = Sybase.PowerBuilder.PBSystemFunctions.Trim(l_pref_title) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_given_names) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_surname);
        }
        // The first name is derived only when the given names hold real text. The null and empty
        // tests match the blanking done earlier, and the single-space test excludes the blanked
        // value.
        if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_given_names) | l_given_names == new Sybase.PowerBuilder.PBString(" ") | l_given_names == new Sybase.PowerBuilder.PBString(""))) {
            // Pos returns the 1-based position of the first space, or 0 when there is none.
            l_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(l_given_names, new Sybase.PowerBuilder.PBString(" "));
            // A space was found, so the first name is everything before it.
            if ((bool)(l_pos > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                // Mid takes pos minus 1 characters from position 1. For "Anne Marie", Pos gives 5
                // and the result is "Anne". For " Anne", which has a leading space, Pos gives 1,
                // Mid takes 0 characters and the result is empty.
                l_first_name = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_given_names, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), l_pos - (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
            }
            else {
                // With no space, the whole given-names value is the first name, so "Anne" stays
                // "Anne".
                l_first_name = l_given_names;
            }
        }
        // An empty first name, including the leading-space case above, becomes a single space like
        // the other bookmark values.
        if ((bool)(l_first_name == new Sybase.PowerBuilder.PBString(""))) {
            l_first_name = new Sybase.PowerBuilder.PBString(" ");
        }
        // Other names are fetched by request id and the name id from the detail row. They are
        // blanked if null or empty and stored as other_names.
        l_other_names = of_get_other_names(a_req_id, l_name_id);
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_other_names) | l_other_names == new Sybase.PowerBuilder.PBString(""))) {
            l_other_names = new Sybase.PowerBuilder.PBString(" ");
        }
        // The return value goes to l_address. The client address bookmarks below are built from
        // the istr_ instance fields instead, which are read right after this call.
        l_address = of_get_client_address(l_addr_id);
        // Empty client address parts become a single space. Only an exact empty string is
        // replaced. The suffix test further down depends on an empty suffix having become a single
        // space.
        if ((bool)(istr_house_no == new Sybase.PowerBuilder.PBString(""))) {
            istr_house_no = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_house_suffix == new Sybase.PowerBuilder.PBString(""))) {
            istr_house_suffix = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_street == new Sybase.PowerBuilder.PBString(""))) {
            istr_street = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_street_type == new Sybase.PowerBuilder.PBString(""))) {
            istr_street_type = new Sybase.PowerBuilder.PBString(" ");
        }
        // Locality and district feed both their own bookmarks and the joined client address.
        if ((bool)(istr_locality == new Sybase.PowerBuilder.PBString(""))) {
            istr_locality = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_district == new Sybase.PowerBuilder.PBString(""))) {
            istr_district = new Sybase.PowerBuilder.PBString(" ");
        }
        // After this step the client postcode is never empty, so the state lookup below is decided
        // only by whether it is a single space.
        if ((bool)(istr_postcode == new Sybase.PowerBuilder.PBString(""))) {
            istr_postcode = new Sybase.PowerBuilder.PBString(" ");
        }
        // The map reference is blank only when both parts are empty. If either part has text, the
        // joined form is used.
        if ((bool)(istr_melway_map == new Sybase.PowerBuilder.PBString("") & istr_melway_ref == new Sybase.PowerBuilder.PBString(""))) {
            l_client_map_ref = new Sybase.PowerBuilder.PBString(" ");
        }
        else {
            // Joins map and ref with a space and trims the whole. For "45" and "B7" the result is
            // "45 B7". For "" and "B7", Trim of " B7" gives "B7".
            l_client_map_ref = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_melway_map + new Sybase.PowerBuilder.PBString(" ") + istr_melway_ref);
        }
        // The state is looked up only for a postcode that is neither empty nor a single space.
        // Otherwise l_state keeps its declared value, and the c_state bookmark carries that value.
        if ((bool)(istr_postcode != new Sybase.PowerBuilder.PBString("") & istr_postcode != new Sybase.PowerBuilder.PBString(" "))) {
            // of_get_state takes the postcode string and its result becomes the c_state bookmark.
            l_state = of_get_state(istr_postcode);
        }
        // The client address description is seeded from its current instance value and overwritten
        // from slot 0 after the select.
        Sybase.PowerBuilder.IPBValue[] l_addr_desc_out = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)istr_addr_desc };
        // The description row is matched on both the client address id and the request id. An
        // address used by another request does not supply a description.
        Sybase.PowerBuilder.DB.DBStatement l_addr_desc_sql = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select addr_description     from sr_req_addrs    Where address_id = ", " and request_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_addr_id, (Sybase.PowerBuilder.IPBValue)(object)a_req_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_addr_desc_sql, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_addr_id, (Sybase.PowerBuilder.IPBValue)(object)a_req_id }, l_addr_desc_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        // The description is written into the instance field, so it stays visible to other members
        // after this method.
        istr_addr_desc = (Sybase.PowerBuilder.PBString)(object)l_addr_desc_out[0];
        // No SQLCode test follows this query. A missing or empty description simply becomes a
        // single space.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)istr_addr_desc) | istr_addr_desc == new Sybase.PowerBuilder.PBString(""))) {
            istr_addr_desc = new Sybase.PowerBuilder.PBString(" ");
        }
        // Country is fixed to a single space. It contributes an empty trimmed part plus one
        // separator to the joined addresses, and is the value of both country bookmarks.
        l_country = new Sybase.PowerBuilder.PBString(" ");
        // A blank suffix selects the house-number form, which ends with country and leaves out the
        // postcode. Any suffix text selects the other form.
        if ((bool)(istr_house_suffix == new Sybase.PowerBuilder.PBString(" "))) {
            // With house number "12", street "High", type "St", locality "Springfield" and
            // district " ", the trimmed parts joined by spaces give "12 High St Springfield"
            // followed by two trailing spaces, from the blank district and country.
            l_client_full_address = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_house_no) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_street) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_street_type) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_locality) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_district) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_country);
        }
        else {
            // When a suffix is present it takes the place of the house number, and the postcode is
            // appended after country. For suffix "12A", the same street and postcode "3000", the
            // result ends "Springfield  3000".
            l_client_full_address = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_house_suffix) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_street) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_street_type) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_locality) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_district) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_country) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_postcode);
        }
        // Location address handling follows the client pattern. The return value overwrites
        // l_address again, and the p_ bookmarks are built from the istr_loc_ fields read after
        // this call.
        l_address = of_get_location_address(l_loc_id);
        // Empty location address parts become a single space. The location suffix test and the
        // all-blank fallback below both depend on this.
        if ((bool)(istr_loc_house_no == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_house_no = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_loc_house_suffix == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_house_suffix = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_loc_street == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_street = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_loc_street_type == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_street_type = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_loc_locality == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_locality = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_loc_district == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_district = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(istr_loc_postcode == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_postcode = new Sybase.PowerBuilder.PBString(" ");
        }
        // The property number is blanked too. It feeds two identical bookmarks and the numeric
        // conversion that decides the tilde replacement.
        if ((bool)(istr_loc_propno == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_propno = new Sybase.PowerBuilder.PBString(" ");
        }
        // The location map reference follows the same rule as the client one: a single space only
        // when both parts are empty.
        if ((bool)(istr_loc_melway_map == new Sybase.PowerBuilder.PBString("") & istr_loc_melway_ref == new Sybase.PowerBuilder.PBString(""))) {
            l_loc_map_ref = new Sybase.PowerBuilder.PBString(" ");
        }
        else {
            // Joins and trims the location map parts, so "45" and "" gives "45".
            l_loc_map_ref = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_melway_map + new Sybase.PowerBuilder.PBString(" ") + istr_loc_melway_ref);
        }
        // The location state is looked up only for a real location postcode. Otherwise l_loc_state
        // keeps its declared value.
        if ((bool)(istr_loc_postcode != new Sybase.PowerBuilder.PBString("") & istr_loc_postcode != new Sybase.PowerBuilder.PBString(" "))) {
            l_loc_state = of_get_state(istr_loc_postcode);
        }
        // The location description uses the same sr_req_addrs query as the client, keyed here by
        // the location id and the request id.
        Sybase.PowerBuilder.IPBValue[] l_loc_desc_out = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)istr_loc_addr_desc };
        Sybase.PowerBuilder.DB.DBStatement l_loc_desc_sql = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select addr_description     from sr_req_addrs    Where address_id = ", " and request_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_loc_id, (Sybase.PowerBuilder.IPBValue)(object)a_req_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_loc_desc_sql, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_loc_id, (Sybase.PowerBuilder.IPBValue)(object)a_req_id }, l_loc_desc_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        // The location description is stored in its own instance field and blanked like the client
        // description.
        istr_loc_addr_desc = (Sybase.PowerBuilder.PBString)(object)l_loc_desc_out[0];
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)istr_loc_addr_desc) | istr_loc_addr_desc == new Sybase.PowerBuilder.PBString(""))) {
            istr_loc_addr_desc = new Sybase.PowerBuilder.PBString(" ");
        }
        // The same two forms are used for the location: house number without postcode for a blank
        // suffix, or suffix with postcode appended.
        if ((bool)(istr_loc_house_suffix == new Sybase.PowerBuilder.PBString(" "))) {
            l_location_address = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_house_no) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_street) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_street_type) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_locality) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_district) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_country);
        }
        else {
            // The suffix form appends the location postcode after the blank country part.
            l_location_address = Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_house_suffix) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_street) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_street_type) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_locality) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_district) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(l_country) + new Sybase.PowerBuilder.PBString(" ") + Sybase.PowerBuilder.PBSystemFunctions.Trim(istr_loc_postcode);
        }
        // When every location part is blank, the joined string holds only spaces and Trim gives
        // "". In that case the client address is copied into the location fields and bookmarks.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_location_address) == new Sybase.PowerBuilder.PBString("") | Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_location_address))) {
            // The location parts are overwritten with the client values, and because these are
            // instance fields the copy persists after the call. The location map reference and
            // state already computed above are not replaced by the fallback.
            istr_loc_house_no = istr_house_no;
            istr_loc_house_suffix = istr_house_suffix;
            istr_loc_street = istr_street;
            istr_loc_street_type = istr_street_type;
            istr_loc_locality = istr_locality;
            istr_loc_district = istr_district;
            // The postcode is copied too, so the p_pcode bookmark shows the client postcode in the
            // fallback.
            istr_loc_postcode = istr_postcode;
            // The location description takes the client description as well.
            istr_loc_addr_desc = istr_addr_desc;
            // The fallback location address is the already-built client address, not a fresh join
            // of the copied parts.
            l_location_address = l_client_full_address;
        }
        // The five output slots map to utext1 through utext5 in select-list order.
        Sybase.PowerBuilder.IPBValue[] l_ufields_out = new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)l_utext1, (Sybase.PowerBuilder.IPBValue)(object)l_utext2, (Sybase.PowerBuilder.IPBValue)(object)l_utext3, (Sybase.PowerBuilder.IPBValue)(object)l_utext4, (Sybase.PowerBuilder.IPBValue)(object)l_utext5 };
        // User text fields are keyed by the request id alone. The statement is built like the
        // other embedded SELECTs, with five output descriptors.
        Sybase.PowerBuilder.DB.DBStatement l_ufields_sql = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select utext1,utext2,utext3,utext4,utext5     from sr_req_ufields    where request_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)a_req_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_ufields_sql, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)(object)a_req_id }, l_ufields_out, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        // Slots are read back by index, with index 0 holding utext1 and index 4 holding utext5.
        l_utext1 = (Sybase.PowerBuilder.PBString)(object)l_ufields_out[0];
        l_utext2 = (Sybase.PowerBuilder.PBString)(object)l_ufields_out[1];
        l_utext3 = (Sybase.PowerBuilder.PBString)(object)l_ufields_out[2];
        l_utext4 = (Sybase.PowerBuilder.PBString)(object)l_ufields_out[3];
        l_utext5 = (Sybase.PowerBuilder.PBString)(object)l_ufields_out[4];
        // A nonzero SQLCode, covering both no row and an error, blanks all five user text fields
        // at once.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            l_utext1 = new Sybase.PowerBuilder.PBString(" ");
            l_utext2 = new Sybase.PowerBuilder.PBString(" ");
            l_utext3 = new Sybase.PowerBuilder.PBString(" ");
            l_utext4 = new Sybase.PowerBuilder.PBString(" ");
            l_utext5 = new Sybase.PowerBuilder.PBString(" ");
        }
        // The latest action note is fetched here by request id and stored as the last bookmark. It
        // is not blanked.
        l_latest_action_note = of_get_latest_actn_note(a_req_id);
        // These per-field checks blank user text columns that are null or empty in a row that was
        // found.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_utext1) | l_utext1 == new Sybase.PowerBuilder.PBString(""))) {
            l_utext1 = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_utext2) | l_utext2 == new Sybase.PowerBuilder.PBString(""))) {
            l_utext2 = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_utext3) | l_utext3 == new Sybase.PowerBuilder.PBString(""))) {
            l_utext3 = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_utext4) | l_utext4 == new Sybase.PowerBuilder.PBString(""))) {
            l_utext4 = new Sybase.PowerBuilder.PBString(" ");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_utext5) | l_utext5 == new Sybase.PowerBuilder.PBString(""))) {
            l_utext5 = new Sybase.PowerBuilder.PBString(" ");
        }
        // Long converts the location property number string. A non-numeric value, such as the
        // single space used for a blank number, gives 0.
        l_proptype_id = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)istr_loc_propno);
        // The test passes whenever the converted value is not null, or whenever it is not zero.
        // The tilde replacement therefore runs for any non-null number.
        if ((bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)l_proptype_id) | l_proptype_id != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            // Each call passes a tilde as the text to find and a CR LF pair as its replacement. It
            // is applied to the property address, owner details and owner mail strings before they
            // become bookmarks.
            l_property_address = c__f_global_replace.f_global_replace(l_property_address, new Sybase.PowerBuilder.PBString("~"), new Sybase.PowerBuilder.PBString("\r\n"));
            l_owner_details = c__f_global_replace.f_global_replace(l_owner_details, new Sybase.PowerBuilder.PBString("~"), new Sybase.PowerBuilder.PBString("\r\n"));
            l_owner_mail = c__f_global_replace.f_global_replace(l_owner_mail, new Sybase.PowerBuilder.PBString("~"), new Sybase.PowerBuilder.PBString("\r\n"));
        }
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(1)]).bookmark_name = new Sybase.PowerBuilder.PBString("refer_no");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(1)]).bookmark_data = l_refer_no;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(2)]).bookmark_name = new Sybase.PowerBuilder.PBString("centre_name");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(2)]).bookmark_data = l_centre;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(3)]).bookmark_name = new Sybase.PowerBuilder.PBString("received_by");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(3)]).bookmark_data = l_received_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(4)]).bookmark_name = new Sybase.PowerBuilder.PBString("received_name");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(4)]).bookmark_data = l_received_by_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(5)]).bookmark_name = new Sybase.PowerBuilder.PBString("request_id");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(5)]).bookmark_data = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)l_request_id);
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(6)]).bookmark_name = new Sybase.PowerBuilder.PBString("request_date");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(6)]).bookmark_data = l_request_date;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(7)]).bookmark_name = new Sybase.PowerBuilder.PBString("request_time");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(7)]).bookmark_data = l_request_time;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(8)]).bookmark_name = new Sybase.PowerBuilder.PBString("service_name");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(8)]).bookmark_data = l_service_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(9)]).bookmark_name = new Sybase.PowerBuilder.PBString("request_name");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(9)]).bookmark_data = l_request_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(10)]).bookmark_name = new Sybase.PowerBuilder.PBString("function_name");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(10)]).bookmark_data = l_function_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(11)]).bookmark_name = new Sybase.PowerBuilder.PBString("due_date");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(11)]).bookmark_data = l_due_date;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(12)]).bookmark_name = new Sybase.PowerBuilder.PBString("due_time");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(12)]).bookmark_data = l_due_time;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(13)]).bookmark_name = new Sybase.PowerBuilder.PBString("priority");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(13)]).bookmark_data = l_priority_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(14)]).bookmark_name = new Sybase.PowerBuilder.PBString("status_name");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(14)]).bookmark_data = l_status_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(15)]).bookmark_name = new Sybase.PowerBuilder.PBString("status_date");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(15)]).bookmark_data = l_status_date;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(16)]).bookmark_name = new Sybase.PowerBuilder.PBString("status_time");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(16)]).bookmark_data = l_status_time;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(17)]).bookmark_name = new Sybase.PowerBuilder.PBString("finalised");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(17)]).bookmark_data = l_finalised;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(18)]).bookmark_name = new Sybase.PowerBuilder.PBString("request_text");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(18)]).bookmark_data = l_req_text;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(19)]).bookmark_name = new Sybase.PowerBuilder.PBString("instr_text");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(19)]).bookmark_data = l_instr_text;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(20)]).bookmark_name = new Sybase.PowerBuilder.PBString("in_time");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(20)]).bookmark_data = l_in_time;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(21)]).bookmark_name = new Sybase.PowerBuilder.PBString("escalated");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(21)]).bookmark_data = l_escalated;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(22)]).bookmark_name = new Sybase.PowerBuilder.PBString("provider");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(22)]).bookmark_data = l_provider_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(23)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_addr1");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(23)]).bookmark_data = l_prov_addr1;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(24)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_addr2");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(24)]).bookmark_data = l_prov_addr2;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(25)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_pcode");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(25)]).bookmark_data = l_prov_pcode;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(26)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_contact");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(26)]).bookmark_data = l_prov_contact;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(27)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_phone");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(27)]).bookmark_data = l_prov_phone;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(28)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_note");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(28)]).bookmark_data = l_prov_not;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(29)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_date");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(29)]).bookmark_data = l_date_notified;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(30)]).bookmark_name = new Sybase.PowerBuilder.PBString("prov_address");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(30)]).bookmark_data = l_prov_address;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(31)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_surname");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(31)]).bookmark_data = l_surname;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(32)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_given");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(32)]).bookmark_data = l_given_names;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(33)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_inits");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(33)]).bookmark_data = l_initials;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(34)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_title");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(34)]).bookmark_data = l_pref_title;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(35)]).bookmark_name = new Sybase.PowerBuilder.PBString("client");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(35)]).bookmark_data = Sybase.PowerBuilder.PBSystemFunctions.Trim(l_client);
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(36)]).bookmark_name = new Sybase.PowerBuilder.PBString("village");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(36)]).bookmark_data = l_village;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(37)]).bookmark_name = new Sybase.PowerBuilder.PBString("ward");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(37)]).bookmark_data = l_ward;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(38)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_type");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(38)]).bookmark_data = l_name_type;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(39)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_phone");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(39)]).bookmark_data = l_telephone;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(40)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_workphone");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(40)]).bookmark_data = l_work_phone;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(41)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_mobile");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(41)]).bookmark_data = l_mobile_no;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(42)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_fax");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(42)]).bookmark_data = l_fax_no;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(43)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_email");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(43)]).bookmark_data = l_email_address;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(44)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_company");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(44)]).bookmark_data = l_company_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(45)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_house");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(45)]).bookmark_data = istr_house_no;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(46)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_house_full");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(46)]).bookmark_data = istr_house_suffix;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(47)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_street");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(47)]).bookmark_data = istr_street;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(48)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_type");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(48)]).bookmark_data = istr_street_type;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(49)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_locality");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(49)]).bookmark_data = istr_locality;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(50)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_district");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(50)]).bookmark_data = istr_district;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(51)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_country");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(51)]).bookmark_data = l_country;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(52)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_pcode");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(52)]).bookmark_data = istr_postcode;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(53)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_address");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(53)]).bookmark_data = l_client_full_address;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(54)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_address_desc");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(54)]).bookmark_data = istr_addr_desc;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(55)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_house");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(55)]).bookmark_data = istr_loc_house_no;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(56)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_house_full");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(56)]).bookmark_data = istr_loc_house_suffix;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(57)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_street");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(57)]).bookmark_data = istr_loc_street;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(58)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_type");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(58)]).bookmark_data = istr_loc_street_type;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(59)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_locality");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(59)]).bookmark_data = istr_loc_locality;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(60)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_district");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(60)]).bookmark_data = istr_loc_district;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(61)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_country");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(61)]).bookmark_data = l_country;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(62)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_pcode");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(62)]).bookmark_data = istr_loc_postcode;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(63)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_address");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(63)]).bookmark_data = l_location_address;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(64)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_address_desc");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(64)]).bookmark_data = istr_loc_addr_desc;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(65)]).bookmark_name = new Sybase.PowerBuilder.PBString("area");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(65)]).bookmark_data = l_area;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(66)]).bookmark_name = new Sybase.PowerBuilder.PBString("sub_area");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(66)]).bookmark_data = l_subarea_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(67)]).bookmark_name = new Sybase.PowerBuilder.PBString("rofficer");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(67)]).bookmark_data = l_responsible_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(68)]).bookmark_name = new Sybase.PowerBuilder.PBString("officer_note");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(68)]).bookmark_data = l_off_not;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(69)]).bookmark_name = new Sybase.PowerBuilder.PBString("utext1");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(69)]).bookmark_data = l_utext1;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(70)]).bookmark_name = new Sybase.PowerBuilder.PBString("utext2");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(70)]).bookmark_data = l_utext2;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(71)]).bookmark_name = new Sybase.PowerBuilder.PBString("utext3");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(71)]).bookmark_data = l_utext3;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(72)]).bookmark_name = new Sybase.PowerBuilder.PBString("utext4");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(72)]).bookmark_data = l_utext4;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(73)]).bookmark_name = new Sybase.PowerBuilder.PBString("utext5");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(73)]).bookmark_data = l_utext5;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(74)]).bookmark_name = new Sybase.PowerBuilder.PBString("landno");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(74)]).bookmark_data = new Sybase.PowerBuilder.PBString("");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(75)]).bookmark_name = new Sybase.PowerBuilder.PBString("l_property_no");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(75)]).bookmark_data = istr_loc_propno;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(76)]).bookmark_name = new Sybase.PowerBuilder.PBString("l_property_no_copy");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(76)]).bookmark_data = istr_loc_propno;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(77)]).bookmark_name = new Sybase.PowerBuilder.PBString("l_property_status");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(77)]).bookmark_data = l_property_status;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(78)]).bookmark_name = new Sybase.PowerBuilder.PBString("l_property_address");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(78)]).bookmark_data = l_property_address;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(79)]).bookmark_name = new Sybase.PowerBuilder.PBString("l_owner_details");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(79)]).bookmark_data = l_owner_details;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(80)]).bookmark_name = new Sybase.PowerBuilder.PBString("l_owner_mail");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(80)]).bookmark_data = l_owner_mail;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(81)]).bookmark_name = new Sybase.PowerBuilder.PBString("comments");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(81)]).bookmark_data = l_sr_responsible_comments;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(82)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_map_ref");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(82)]).bookmark_data = l_client_map_ref;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(83)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_map_ref");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(83)]).bookmark_data = l_loc_map_ref;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(84)]).bookmark_name = new Sybase.PowerBuilder.PBString("c_state");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(84)]).bookmark_data = l_state;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(85)]).bookmark_name = new Sybase.PowerBuilder.PBString("p_state");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(85)]).bookmark_data = l_loc_state;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(86)]).bookmark_name = new Sybase.PowerBuilder.PBString("l_lot_dp");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(86)]).bookmark_data = l_lot_dp;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(87)]).bookmark_name = new Sybase.PowerBuilder.PBString("other_names");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(87)]).bookmark_data = l_other_names;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(88)]).bookmark_name = new Sybase.PowerBuilder.PBString("cl_first_name");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(88)]).bookmark_data = l_first_name;
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(89)]).bookmark_name = new Sybase.PowerBuilder.PBString("latest_action_note");
        ((c__bookmarks)(object)((Sybase.PowerBuilder.PBArray)l_bookm.bmarks)[l_bookm.bmarks.Extend(89)]).bookmark_data = l_latest_action_note;
        // Returns the filled bookmark object to the caller. Its entries at positions 1 to 89
        // follow a fixed order, with names such as refer_no first and latest_action_note last.
        // Most values were replaced by a single space when null or empty.
        return l_bookm;
    }
}
