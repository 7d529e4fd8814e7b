/*
 * Two private routines set up the application's shared SQLCA transaction and prepare a service
 * request. of_setup_transaction reads connection settings from an INI profile, decrypts some of
 * them when the profile says so, and connects. of_init_vars chooses the request id and copies the
 * object's request, address, name and intake fields into ist_sr_close_opts, normalising letter
 * case on the way.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("oblelix", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl")]
public partial class c__oblelix : PBNonVisualObject {

    /// <summary>
    /// Returns the SQLCode left on SQLCA after PBSQL.Start, so the caller checks this value to tell
    /// whether the connection worked.
    /// </summary>
    [PBFunction("of_setup_transaction", Sybase.PowerBuilder.PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.Function)]
    private PBInt of_setup_transaction() {
        c__vl_cst_encryptor vl_cst_encryptor = null;
        var ls_profile = PBString.DefaultValue;
        var ls_filename = PBString.DefaultValue;
        var ls_encrypted_yn = PBString.DefaultValue;
        var ls_logid = PBString.DefaultValue;
        var ls_encrypt_key = PBString.DefaultValue;
        var ll_sql_code = PBLong.DefaultValue;

        // Nothing in this method sets ib_db_connection back to true, so it stays false whatever
        // the outcome.
        this.ib_db_connection = new PBBoolean(false);

        vl_cst_encryptor = (c__vl_cst_encryptor)this.CreateInstance(typeof(c__vl_cst_encryptor));
        ls_encrypt_key = new PBString("ENCRYPTION_KEY_PLACEHOLDER");
        // With AutoCommit off, statements on SQLCA run inside a transaction that has to be
        // committed or rolled back explicitly.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

        ls_filename = new PBString(@"c:\devt\addrequest\visiondb.ini");
        // The Databases/db1 entry names the INI section that holds the real settings. If that
        // entry is missing, the section becomes a single space and every later lookup falls back
        // to its default.
        ls_profile = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, new PBString("Databases"), new PBString("db1"), new PBString(" "));
        // Only the value "Y" turns decryption on. Any other value, including the default "N", uses
        // LogID, LogPass and DBParm as they are written.
        ls_encrypted_yn = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, ls_profile, new PBString("Encrypted"), new PBString("N"));
        ls_logid = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, ls_profile, new PBString("LogID"), new PBString(" "));

        if (ls_encrypted_yn == new PBString("Y")) {
            c__traveller.GetCurrentApplication().sqlca.LogID = vl_cst_encryptor.of_decrypt(ls_logid, ls_encrypt_key);
        } else {
            c__traveller.GetCurrentApplication().sqlca.LogID = ls_logid;
        }

        // ls_logid is reused as a scratch variable for the password and then for DBParm.
        ls_logid = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, ls_profile, new PBString("LogPass"), new PBString(" "));
        if (ls_encrypted_yn == new PBString("Y")) {
            c__traveller.GetCurrentApplication().sqlca.LogPass = vl_cst_encryptor.of_decrypt(ls_logid, ls_encrypt_key);
        } else {
            c__traveller.GetCurrentApplication().sqlca.LogPass = ls_logid;
        }

        c__traveller.GetCurrentApplication().sqlca.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, ls_profile, new PBString("DBMS"), new PBString(" "));
        c__traveller.GetCurrentApplication().sqlca.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, ls_profile, new PBString("DataBase"), new PBString(" "));
        c__traveller.GetCurrentApplication().sqlca.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, ls_profile, new PBString("ServerName"), new PBString(" "));

        ls_logid = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_filename, ls_profile, new PBString("DBParm"), new PBString(" "));
        if (ls_encrypted_yn == new PBString("Y")) {
            // The ConnectOption suffix is added after decryption, so the INI stores only the base
            // DBParm. For example, ConnectString='DSN=x' becomes
            // ConnectString='DSN=x',ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT', which
            // tells ODBC not to prompt.
            c__traveller.GetCurrentApplication().sqlca.DBParm = vl_cst_encryptor.of_decrypt(ls_logid, ls_encrypt_key) + new PBString(",ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'");
        } else {
            c__traveller.GetCurrentApplication().sqlca.DBParm = ls_logid + new PBString(",ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'");
        }

        ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(vl_cst_encryptor);

        PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);

        ll_sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

        return (PBInt)ll_sql_code;
    }

    /// <summary>
    /// Returns -1 when a new id cannot be obtained, leaving ist_sr_close_opts untouched; otherwise
    /// returns 0.
    /// </summary>
    [PBFunction("of_init_vars", Sybase.PowerBuilder.PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.Function)]
    private PBInt of_init_vars() {
        // A request_id of 0 means no id was supplied, so the next number is fetched. A result of 0
        // from that call counts as failure.
        if ((bool)(this.request_id == new PBInt(0))) {
            this.il_req_id = c__f_rs_set_next_no.f_rs_set_next_no();
            if ((bool)(this.il_req_id == new PBInt(0))) {
                return new PBInt(-1);
            }
        } else {
            this.il_req_id = this.request_id;
        }

        this.ist_sr_close_opts.s_req_id = this.il_req_id;
        this.ist_sr_close_opts.s_service = this.servicecode;
        this.ist_sr_close_opts.s_request = this.requestcode;
        this.ist_sr_close_opts.s_function = this.functioncode;
        this.ist_sr_close_opts.s_house_no = this.house_no;
        this.ist_sr_close_opts.s_house_suffix = this.house_suffix;
        // street_name and locality fill the code fields s_street_code and s_suburb_code as they
        // are.
        this.ist_sr_close_opts.s_street_code = this.street_name;
        this.ist_sr_close_opts.s_street_type = PBSystemFunctions.Upper(this.street_type);
        this.ist_sr_close_opts.s_suburb_code = this.locality;
        this.ist_sr_close_opts.s_postcode = this.postcode;
        this.ist_sr_close_opts.s_addr_desc = this.address_desc;
        this.ist_sr_close_opts.s_property_no = this.property_id;

        // The address and other ids start at zero.
        this.ist_sr_close_opts.s_address_id = new PBInt(0);
        this.ist_sr_close_opts.s_other_id = new PBInt(0);

        // WordCap capitalises the first letter of each word and lowercases the rest, so "SMITH"
        // becomes "Smith". Initials and street type are fully uppercased instead.
        this.ist_sr_close_opts.s_surname = PBSystemFunctions.WordCap(this.surname);
        this.ist_sr_close_opts.s_given_name = PBSystemFunctions.WordCap(this.given_name);
        this.ist_sr_close_opts.s_initials = PBSystemFunctions.Upper(this.initials);
        this.ist_sr_close_opts.s_pref_title = PBSystemFunctions.WordCap(this.pref_title);
        this.ist_sr_close_opts.s_phone_no = this.phone;
        this.ist_sr_close_opts.s_name_type = this.nametype;

        // The name id likewise starts at zero.
        this.ist_sr_close_opts.s_name_id = new PBInt(0);

        this.ist_sr_close_opts.s_who_code = this.rec_by;

        this.ist_sr_close_opts.s_where_code = this.centrecode;

        this.ist_sr_close_opts.s_how_code = this.received_via;

        this.ist_sr_close_opts.s_account_no = new PBString("");
        this.ist_sr_close_opts.s_reference = this.reference;

        this.ist_sr_close_opts.s_priority_code = this.priority;

        return new PBInt(0);

    }
}
