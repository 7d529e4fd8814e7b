/*
 * Authenticates a user ID and password and returns a login result structure holding a status, a
 * message, a validated flag and, on success, the user's class code. The user is first accepted if
 * the password equals a hex-encoded hash of a configured integration salt joined to the user ID;
 * failing that, a Windows logon is tried when enabled in the ini settings. If neither accepts the
 * user, the password is checked against the pb_user table, either directly or as a hex-encoded
 * hash of the stored value. Every path that gets past those checks then requires an sr_responsible
 * row whose terminate flag is not "Y". Each failure returns status -1 with validated false and a
 * message; success returns status 0 and an empty message.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_check_login_v5", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_check_login_v5 : PBFunction_Object
{
    [PBFunction("f_check_login_v5", PBModifier.Public, PBFunctionType.GlobalFunction)]
    public static c__login_result f_check_login_v5(PBString user_id, PBString password)
    {

        #region Local Variable Declarations
        // Both values go unchanged to the logonuser call and are not otherwise read.
        PBULong _logon_type = (PBULong)(new PBInt(3));
        PBULong _logon_provider = (PBULong)(new PBInt(0));
        PBInt _i = 0;
        PBInt _low_nibble = 0;
        PBInt _high_nibble = 0;
        PBInt _dec = 0;
        PBByte _hash_byte = 0;
        // The sixteen digit strings are rebounded to indexes 0 to 15, so a nibble value from 0 to
        // 15 indexes its hex character directly.
        PBBoundedCharArray _hex_digits = (PBBoundedCharArray)((new PBBoundedStringArray(
        new PBArray.ArrayBounds(new int[] { 1, 16 })
        , new PBString[] { new PBString("0"), new PBString("1"), new PBString("2"), new PBString("3"), new PBString("4"), new PBString("5"), new PBString("6"), new PBString("7"), new PBString("8"), new PBString("9"), new PBString("a"), new PBString("b"), new PBString("c"), new PBString("d"), new PBString("e"), new PBString("f") }
        ))).ToBounded(typeof(PBChar), new PBArray.ArrayBounds(new int[] { 0, 15 }));
        PBULong _token_handle = 0;
        PBBoolean _found = false;
        PBString _login_id = "";
        PBString _db_password = "";
        PBString _surname = "";
        PBString _given_names = "";
        PBString _active_flag = "";
        PBString _use_windows_flag = "";
        PBString _nt_fails_use_crm_pass = "";
        PBString _domain = "";
        PBString _responsible_code_copy = "";
        PBString _class_code = "";
        PBString _responsible_code = "";
        PBString _security_group = "";
        PBString _terminate_ind = "";
        PBString _integration_hash = "";
        PBString _crm_user = "";
        PBString _password_hash = "";
        PBString _integration_salt = "";
        c__login_result _login_data;                 // user defined Structure
        c__hash_chk _hash_rec;                       // user defined Structure
        c__hash_chk _hash_rec_plain;                 // user defined Structure
        // Each select gets its own output array, which the PBSQL.Select call fills; the values are
        // then copied out of that array into the locals.
        IPBValue[] _crm_values;                      // Select Values Variable
        IPBValue[] _login_values;                    // Select Values Variable
        IPBValue[] _login_values_retry;              // Select Values Variable
        IPBValue[] _nt_login_values;                 // Select Values Variable
        IPBValue[] _responsible_values;              // Select Values Variable
        #endregion


        _login_data = ((c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result))));
        _hash_rec = ((c__hash_chk)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk))));
        _hash_rec_plain = ((c__hash_chk)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk))));
        // These flags are only ever compared with "Y", so any other value, including an empty one,
        // counts as off.
        _use_windows_flag = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("UseNTAuth"), new PBString("N"));
        _nt_fails_use_crm_pass = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("TravellerNTFailsUseCRMPass"), new PBString("N"));
        _domain = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("TravellerNTDomain"), new PBString(""));
        // A user whose sr_responsible.crm_user is "Y" is exempt from Windows authentication; a
        // null or empty crm_user is normalised to "N" first.
        if ((bool)(_use_windows_flag == new PBString("Y")))
        {
            _crm_values = new IPBValue[] { _crm_user };
            PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select crm_user     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, _crm_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            _crm_user = ((PBString)(_crm_values[0]));
            if ((bool)(PBSystemFunctions.IsNull((PBAny)_crm_user) | _crm_user == new PBString("")))
            {
                _crm_user = new PBString("N");
            }
            if ((bool)(_crm_user == new PBString("Y")))
            {
                _use_windows_flag = new PBString("N");
            }
        }

        _integration_salt = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("IntegrationSalt"), new PBString(""));
        // The integration hash input is the salt, a hyphen, then the user ID exactly as given, so
        // "abc" and "bob" hash "abc-bob".
        _hash_rec = (c__hash_chk)PBSystemFunctions.PBClone((PBPowerObject)c__f_hashstring.f_hashstring(_integration_salt + new PBString("-") + user_id));
        _i = new PBInt(1);
        // Converts hash bytes 1 to 32 into 64 lowercase hex characters; for a byte of 171 the low
        // nibble is 171 mod 16 = 11 ("b") and the high nibble is (171 - 11) / 16 = 10 ("a"),
        // giving "ab".
        while ((bool)(_i <= new PBInt(32)))
        {
            PBSystemFunctions.GetByte(_hash_rec.hashblob, (PBULong)_i, ref _hash_byte);
            _dec = (PBInt)_hash_byte;
            _low_nibble = (PBInt)(PBSystemFunctions.Mod((PBDouble)(_dec), (PBDouble)(new PBInt(16))));
            // Subtracting the low nibble first makes the division exact, so the conversion back to
            // an integer loses nothing.
            _high_nibble = (PBInt)((PBDouble)(_dec - _low_nibble) / (PBDouble)(new PBInt(16)));
            _integration_hash += (PBString)(PBChar)((PBArray)_hex_digits)[(PBLong)_high_nibble] + (PBString)(PBChar)((PBArray)_hex_digits)[(PBLong)_low_nibble];
            _i += (PBInt)(short)1;
        }
        // Integration login needs all three: a non-empty salt, a zero hash status and an exact
        // match between the password and the hex string.
        if ((bool)(_integration_salt != new PBString("") & _hash_rec.status == new PBLong(0) & _integration_hash == password))
        {
            _found = new PBBoolean(true);
        }
        else
        {
            // Windows logon is only attempted when integration login did not succeed and Windows
            // authentication is still enabled for this user; the token handle is filled through
            // the ref argument.
            if ((bool)(_use_windows_flag == new PBString("Y")))
            {
                _found = c__traveller.logonuser(user_id, _domain, password, _logon_type, _logon_provider, ref _token_handle);
            }
            else
            {
                _found = new PBBoolean(false);
            }
        }
        // When Windows logon fails and the fallback flag is not "Y" the function stops here; with
        // the fallback enabled it carries on to the database password check below.
        if ((bool)(_found == new PBBoolean(false) & _use_windows_flag == new PBString("Y")))
        {
            if ((bool)(_nt_fails_use_crm_pass != new PBString("Y")))
            {
                _login_data.ws_message = new PBString("Network Authentication Error: invalid username/password");
                _login_data.ws_status = (PBLong)(new PBInt(-1));
                _login_data.validated = new PBBoolean(false);
                return _login_data;
            }
        }
        // Because & binds tighter than |, the condition reduces to not found, so this branch runs
        // whenever neither integration nor Windows logon accepted the user.
        if ((bool)(!_found | _use_windows_flag == new PBString("Y") & _found == new PBBoolean(false)))
        {
            _login_values = new IPBValue[] { _login_id, _db_password, _active_flag };
            // The first lookup compares login_id under a case-sensitive collation; any non-zero
            // SQLCode triggers the retry below, which uses the database's default comparison.
            PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select login_id,password,active_flag     from pb_user    WHERE login_id = ", " collate SQL_Latin1_General_CP1_CS_AS " }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, _login_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            _login_id = ((PBString)(_login_values[0]));
            _db_password = ((PBString)(_login_values[1]));
            _active_flag = ((PBString)(_login_values[2]));
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0))))
            {
                _login_values_retry = new IPBValue[] { _login_id, _db_password, _active_flag };
                PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select login_id,password,active_flag     from pb_user    WHERE login_id = ", " " }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, _login_values_retry, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                _login_id = ((PBString)(_login_values_retry[0]));
                _db_password = ((PBString)(_login_values_retry[1]));
                _active_flag = ((PBString)(_login_values_retry[2]));
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0))))
                {
                    _login_data.ws_message = new PBString("Error retrieving password data: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    _login_data.ws_status = (PBLong)(new PBInt(-1));
                    _login_data.validated = new PBBoolean(false);
                    return _login_data;
                }
            }
            // Only an active flag of exactly "I" is treated as inactive.
            if ((bool)(_active_flag == new PBString("I")))
            {
                _login_data.ws_message = new PBString("Error user not active in Merit. Please contact your System Administrator");
                _login_data.ws_status = (PBLong)(new PBInt(-1));
                _login_data.validated = new PBBoolean(false);
                return _login_data;
            }
            // The stored password is hashed and hex-encoded the same way as the integration hash,
            // so a client may send either the stored value or its hex hash.
            _hash_rec_plain = (c__hash_chk)PBSystemFunctions.PBClone((PBPowerObject)c__f_hashstring.f_hashstring(_db_password));
            _i = new PBInt(1);
            while ((bool)(_i <= new PBInt(32)))
            {
                PBSystemFunctions.GetByte(_hash_rec_plain.hashblob, (PBULong)_i, ref _hash_byte);
                _dec = (PBInt)_hash_byte;
                _low_nibble = (PBInt)(PBSystemFunctions.Mod((PBDouble)(_dec), (PBDouble)(new PBInt(16))));
                _high_nibble = (PBInt)((PBDouble)(_dec - _low_nibble) / (PBDouble)(new PBInt(16)));
                _password_hash += (PBString)(PBChar)((PBArray)_hex_digits)[(PBLong)_high_nibble] + (PBString)(PBChar)((PBArray)_hex_digits)[(PBLong)_low_nibble];
                _i += (PBInt)(short)1;
            }
            // A password equal to the stored value is accepted directly; otherwise it must equal
            // the hex hash and the hash status must be zero.
            if ((bool)(_db_password != password))
            {
                if ((bool)(_hash_rec_plain.status != new PBLong(0) | _password_hash != password))
                {
                    _login_data.ws_message = new PBString("Error invalid Merit username/password entered");
                    _login_data.ws_status = (PBLong)(new PBInt(-1));
                    _login_data.validated = new PBBoolean(false);
                    return _login_data;
                }
            }
            // A null stored password is refused here, after the comparison above.
            if ((bool)PBSystemFunctions.IsNull((PBAny)_db_password))
            {
                _login_data.ws_message = new PBString("No password set in Merit");
                _login_data.ws_status = (PBLong)(new PBInt(-1));
                _login_data.validated = new PBBoolean(false);
                return _login_data;
            }
        }
        else
        {
            // Reached only when integration or Windows logon succeeded; the user must still have a
            // pb_user row, and that row must not be flagged "I".
            _nt_login_values = new IPBValue[] { _login_id, _db_password, _active_flag };
            PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select login_id,password,active_flag     from pb_user    WHERE login_id = ", " " }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, _nt_login_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            _login_id = ((PBString)(_nt_login_values[0]));
            _db_password = ((PBString)(_nt_login_values[1]));
            _active_flag = ((PBString)(_nt_login_values[2]));
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0)) | _active_flag == new PBString("I")))
            {
                _login_data.ws_message = new PBString("Error authenticated user not active in Merit. Please contact your System Administrator: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                _login_data.ws_status = (PBLong)(new PBInt(-1));
                _login_data.validated = new PBBoolean(false);
                return _login_data;
            }
        }
        // The handle is whatever logonuser wrote through its ref argument, or the initial 0 when
        // that call was not made.
        c__traveller.closehandle(_token_handle);

        _responsible_values = new IPBValue[] { _responsible_code, _surname, _given_names, _responsible_code_copy, _class_code, _security_group, _terminate_ind };
        // user_id is matched case-insensitively here, unlike the pb_user lookups; responsible_code
        // is selected twice, into two locals.
        PBSQL.Select(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code,surname,given_names,responsible_code,class_code,security_group,terminate_ind     from sr_responsible    WHERE Upper (user_id)= Upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, _responsible_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        _responsible_code = ((PBString)(_responsible_values[0]));
        _surname = ((PBString)(_responsible_values[1]));
        _given_names = ((PBString)(_responsible_values[2]));
        _responsible_code_copy = ((PBString)(_responsible_values[3]));
        _class_code = ((PBString)(_responsible_values[4]));
        _security_group = ((PBString)(_responsible_values[5]));
        _terminate_ind = ((PBString)(_responsible_values[6]));
        // A non-zero SQLCode, including no matching row, rejects a user who has already passed
        // authentication.
        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt(0))))
        {
            _login_data.ws_message = new PBString("Error user not setup correctly in Merit: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            _login_data.ws_status = (PBLong)(new PBInt(-1));
            _login_data.validated = new PBBoolean(false);
            return _login_data;
        }
        else
        {
            if ((bool)(_terminate_ind == new PBString("Y")))
            {
                _login_data.ws_message = new PBString("Error user has terminated status in Merit: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                _login_data.ws_status = (PBLong)(new PBInt(-1));
                _login_data.validated = new PBBoolean(false);
                return _login_data;
            }
            else
            {
                // Only the class code is copied into the result; success is signalled by status 0,
                // an empty message and validated true.
                _login_data.@class = _class_code;
                _login_data.ws_message = new PBString("");
                _login_data.ws_status = (PBLong)(new PBInt(0));
                _login_data.validated = new PBBoolean(true);
                return _login_data;
            }
        }
    }
}
