/*
 * Decides whether a user may log in and returns a c__login_result whose validated, ws_status and
 * ws_message fields carry the outcome. Settings read through f_rs_get_ini_value choose the route:
 * a salted hash of the user id compared with the supplied password, a network logon through
 * c__traveller.logonuser, or the password column of pb_user. Whichever route succeeds, the user
 * must also have a pb_user row that is not marked inactive, and an sr_responsible row that is not
 * marked terminated. Every failure returns early with ws_status -1 and validated false, while
 * success sets ws_status 0 and copies the user's class code into the result.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[Sybase.PowerBuilder.PBGroup("f_check_login_v5_bak", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_check_login_v5_bak : PBFunction_Object
{
  /// <summary>
  /// Returns the same lt_result instance on every path, filled in at the point where the checks
  /// stop.
  /// </summary>
  [Sybase.PowerBuilder.PBFunction("f_check_login_v5_bak", PBModifier.None, PBFunctionType.Function)]
  public static c__login_result f_check_login_v5_bak(PBString user_id, PBString password)
  {
    // These two values are passed unchanged to c__traveller.logonuser together with the domain
    // read from settings.
    PBULong logon_type = new PBULong(3);

    PBULong logon_provider = new PBULong(0);

    PBInt i = PBInt.DefaultValue;

    PBInt li_high_nibble = PBInt.DefaultValue;

    PBInt li_low_nibble = PBInt.DefaultValue;

    PBInt li_byte_value = PBInt.DefaultValue;

    PBByte ascii = PBByte.DefaultValue;

    // Lowercase hex digits, rebounded to indexes 0 to 15, so a nibble value can be used directly
    // as the index.
    PBBoundedCharArray hex = (PBBoundedCharArray) new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] {1, 16}), new PBString[] {new PBString("0"), new PBString("1"), new PBString("2"), new PBString("3"), new PBString("4"), new PBString("5"), new PBString("6"), new PBString("7"), new PBString("8"), new PBString("9"), new PBString("a"), new PBString("b"), new PBString("c"), new PBString("d"), new PBString("e"), new PBString("f")}).ToBounded(typeof(PBChar), new PBArray.ArrayBounds(new int[] {0, 15}));

    PBULong token_handle = PBULong.DefaultValue;

    PBBoolean validlog = PBBoolean.DefaultValue;

    PBString l_loginname = PBString.DefaultValue;

    PBString l_password = PBString.DefaultValue;

    PBString l_status = PBString.DefaultValue;

    PBString ls_resp_code = PBString.DefaultValue;

    PBString ls_surname = PBString.DefaultValue;

    PBString ls_given = PBString.DefaultValue;

    PBString ls_class = PBString.DefaultValue;

    PBString ls_security = PBString.DefaultValue;

    PBString ls_hashedpass = PBString.DefaultValue;

    PBString ls_tntfail = PBString.DefaultValue;

    PBString ls_dom = PBString.DefaultValue;

    PBString ls_crm_user = PBString.DefaultValue;

    PBString ls_use_nt_auth = PBString.DefaultValue;

    PBString ls_term = PBString.DefaultValue;

    PBString ls_integration_salt = PBString.DefaultValue;

    IPBValue[] lv_values;

    // The result fields stay at their defaults until a return path sets them, so callers should
    // read the fields that path sets.
    c__login_result lt_result = (c__login_result)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

    c__hash_chk lstr_hash = (c__hash_chk)((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__hash_chk));

    // Each setting has a fallback, so a missing entry gives "N" for both flags and an empty
    // domain.
    ls_use_nt_auth = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("UseNTAuth"), new PBString("N"));

    ls_tntfail = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("TravellerNTFailsUseCRMPass"), new PBString("N"));

    ls_dom = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("TravellerNTDomain"), new PBString(""));

    if (ls_use_nt_auth == new PBString("Y"))
    {
      lv_values = new IPBValue[] {ls_crm_user};

      // The match ignores case on both sides, and a missing or empty crm_user is treated as "N"
      // below.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select crm_user     from sr_responsible    where upper (user_id)= upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

      ls_crm_user = (PBString) lv_values[0];

      if (PBSystemFunctions.IsNull((PBAny) ls_crm_user) | ls_crm_user == new PBString(""))
      {
        ls_crm_user = new PBString("N");
      }

      // CRM users are not authenticated against the network
      if (ls_crm_user == new PBString("Y"))
      {
        ls_use_nt_auth = new PBString("N");
      }
    }

    ls_integration_salt = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("IntegrationSalt"), new PBString(""));

    // The salted value has the form salt, a dash, then the user id, and PBClone keeps a separate
    // copy of the returned structure in lstr_hash.
    lstr_hash = PBSystemFunctions.PBClone(c__f_hashstring.f_hashstring(ls_integration_salt + new PBString("-") + user_id));

    i = new PBInt(1);

    // Reads bytes 1 to 32 of hashblob, since GetByte is 1-based, and builds 64 lowercase hex
    // characters.
    while (i <= new PBInt(32))

    {
      PBSystemFunctions.GetByte(lstr_hash.hashblob, (PBULong) i, ref ascii);

      li_byte_value = (PBInt) ascii;

      li_low_nibble = (PBInt) PBSystemFunctions.Mod((PBDouble) li_byte_value, (PBDouble) new PBInt(16));

      // For a byte of 171, the low nibble is 171 mod 16 = 11, giving "b", and the high nibble is
      // (171 - 11) / 16 = 10, giving "a", so the pair "ab" is appended.
      li_high_nibble = (PBInt)((PBDouble)(li_byte_value - li_low_nibble) / (PBDouble) new PBInt(16));

      ls_hashedpass = ls_hashedpass + ((PBString) (PBChar) hex[(PBLong) li_high_nibble] + (PBString) (PBChar) hex[(PBLong) li_low_nibble]);

      i = i + new PBInt(1);
    }
    // The hash route is used only when a salt is configured and the hash reported status 0, so an
    // empty salt always falls through to the other checks.
    if (ls_integration_salt != new PBString("") & lstr_hash.status == new PBLong(0) & ls_hashedpass == password)
    // passed hashed password
    {
      validlog = new PBBoolean(true);
    }
    else
    {
      if (ls_use_nt_auth == new PBString("Y"))
      {
        // token_handle is filled by this call and is closed after the pb_user checks, and it stays
        // at its default when this call is not made.
        validlog = c__traveller.logonuser(user_id, ls_dom, password, logon_type, logon_provider, ref token_handle);

      }
      else
      {
        validlog = new PBBoolean(false);
      }
    }

    // A failed network logon stops here unless TravellerNTFailsUseCRMPass is "Y", which lets the
    // stored password be tried instead.
    if (validlog == new PBBoolean(false) & ls_use_nt_auth == new PBString("Y"))
    {
      if (ls_tntfail != new PBString("Y"))
      {
        lt_result.ws_message = new PBString("Network Authentication Error: invalid username/password");

        lt_result.ws_status = new PBLong(-1);

        lt_result.validated = new PBBoolean(false);

        return lt_result;
      }

    }

    // Reached whenever neither the hash nor the network logon succeeded, and the stored pb_user
    // password then decides.
    if (!validlog | ls_use_nt_auth == new PBString("Y") & validlog == new PBBoolean(false))
    {
      //Merit has been upgraded to Sql Server 2008 and the database has a different collations CS_AS instead of SQL_U_....
      lv_values = new IPBValue[] {l_loginname, l_password, l_status};

      // The collate clause makes the login_id match case-sensitive and accent-sensitive.
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " collate SQL_Latin1_General_CP1_CS_AS "}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

      l_loginname = (PBString) lv_values[0];

      l_password = (PBString) lv_values[1];

      l_status = (PBString) lv_values[2];

      // Any nonzero SQLCode, including no row found, causes a retry without the collate clause,
      // and a second failure ends the login with the database error text.
      if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
      {
        lv_values = new IPBValue[] {l_loginname, l_password, l_status};

        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " "}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

        l_loginname = (PBString) lv_values[0];

        l_password = (PBString) lv_values[1];

        l_status = (PBString) lv_values[2];

        if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
        {
          lt_result.ws_message = new PBString("Error retrieving password data: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;

          lt_result.ws_status = new PBLong(-1);

          lt_result.validated = new PBBoolean(false);

          return lt_result;
        }
      }

      // An inactive flag is checked before the password, so an inactive user gets this message
      // even when the password is wrong.
      if (l_status == new PBString("I"))
      {
        lt_result.ws_message = new PBString("Error user not active in Merit. Please contact your System Administrator");

        lt_result.ws_status = new PBLong(-1);

        lt_result.validated = new PBBoolean(false);

        return lt_result;
      }

      if (l_password != password)
      {
        lt_result.ws_message = new PBString("Error invalid Merit username/password entered");

        lt_result.ws_status = new PBLong(-1);

        // The password field is cleared only on this path.
        lt_result.password = new PBString("");

        lt_result.validated = new PBBoolean(false);

        return lt_result;

      }
      else
      {
        // A null stored password gets its own message when it is not rejected by the comparison
        // above.
        if (PBSystemFunctions.IsNull((PBAny) l_password))
        {
          lt_result.ws_message = new PBString("No password set in Merit");

          lt_result.ws_status = new PBLong(-1);

          lt_result.validated = new PBBoolean(false);

          return lt_result;
        }
      }

    }//end of check against the Merit password
    else
    {
      // Users who already passed the hash or network check still need a pb_user row, but its
      // password is not compared.
      lv_values = new IPBValue[] {l_loginname, l_password, l_status};

      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select login_id,password,active_flag     from pb_user    WHERE login_id = ", " "}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

      l_loginname = (PBString) lv_values[0];

      l_password = (PBString) lv_values[1];

      l_status = (PBString) lv_values[2];

      // A missing row and an inactive flag give the same message, and for an inactive user the
      // appended error text comes from a query that succeeded.
      if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0) | l_status == new PBString("I"))
      {
        lt_result.ws_message = new PBString("Error authenticated user not active in Merit. Please contact your System Administrator: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;

        lt_result.ws_status = new PBLong(-1);

        lt_result.validated = new PBBoolean(false);

        return lt_result;
      }
    }

    // Runs on every path that reaches this point, whichever route validated the user.
    c__traveller.closehandle(token_handle);

    //load the user information
    lv_values = new IPBValue[] {ls_resp_code, ls_surname, ls_given, ls_resp_code, ls_class, ls_security, ls_term};

    // responsible_code is selected twice, into the first and fourth outputs, and both write
    // ls_resp_code, so the fourth value is the one kept.
    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select responsible_code,surname,given_names,responsible_code,class_code,security_group,terminate_ind     from sr_responsible    WHERE Upper (user_id)= Upper (", ")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_values, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

    ls_resp_code = (PBString) lv_values[0];

    ls_surname = (PBString) lv_values[1];

    ls_given = (PBString) lv_values[2];

    ls_resp_code = (PBString) lv_values[3];

    ls_class = (PBString) lv_values[4];

    ls_security = (PBString) lv_values[5];

    ls_term = (PBString) lv_values[6];

    // No matching sr_responsible row also gives a nonzero SQLCode, so a user who passed
    // authentication but has no responsible record is rejected here.
    if (c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0))
    {
      lt_result.ws_message = new PBString("Error user not setup correctly in Merit: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;

      lt_result.ws_status = new PBLong(-1);

      lt_result.validated = new PBBoolean(false);

      return lt_result;
    }


    // validate TERMINATED FLAG
    if (ls_term == new PBString("Y"))
    {
      // The appended error text comes from the lookup that just succeeded.
      lt_result.ws_message = new PBString("Error user has terminated status in Merit: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;

      lt_result.ws_status = new PBLong(-1);

      lt_result.validated = new PBBoolean(false);

      return lt_result;
    }

    // Only the class code is copied from the responsible record, and the name, security group and
    // responsible code are read but not returned.
    lt_result.@class = ls_class;

    lt_result.ws_message = new PBString("");

    lt_result.ws_status = new PBLong(0);

    lt_result.validated = new PBBoolean(true);

    return lt_result;

  }
}
