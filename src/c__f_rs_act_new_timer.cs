/*
 * Creates the timer entries for a new action on a request, starting from its due date and time. It
 * first picks the function code to match. When a function is given, it reads an override flag from
 * sr_request_fncts. It then reads the escalation settings from sr_actn_reqd_code and retries once
 * with a blank function code. It writes a due timer of type "T", then a timer for each active
 * escalation level, with offsets that add up level by level. When an under-time is set, it also
 * writes a "U" timer before the due moment and a "$" timer two seconds after that. Each timer is
 * written through f_rs_write_timer_entry.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_act_new_timer", c__f_rs_act_new_timer.FunctionGroup, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_act_new_timer : PBFunction_Object
{
  internal const PBGroupType FunctionGroup = PBGroupType.Function;
  internal const PBModifier PublicModifier = PBModifier.None;
  internal const PBFunctionType GlobalFunction = PBFunctionType.Function;
  /// <summary>
  /// The numeric columns of the escalation select are read with this type, and its indicator
  /// columns with SqlString.
  /// </summary>
  private static readonly PBDataType SqlNumber = PBDataType.ULONG;
  private static readonly PBDataType SqlString = PBDataType.String;
  /// <summary>
  /// Shown on the setup message when the escalation settings cannot be found even after the retry.
  /// </summary>
  private static readonly PBIcon StopSignIcon = PBIcon.StopSign;

  [PBFunction("f_rs_act_new_timer", c__f_rs_act_new_timer.PublicModifier, c__f_rs_act_new_timer.GlobalFunction)]
  public static void f_rs_act_new_timer(PBLong a_act_id, PBLong a_req_id, PBDateTime a_due_date, PBDateTime a_due_time, PBString a_assigned, PBString a_service, PBString a_request, PBString a_function, PBString a_dbms_type)
  {
    PBLong sqlcode = PBLong.DefaultValue;
    PBLong act_id = PBLong.DefaultValue;
    PBLong req_id = PBLong.DefaultValue;
    PBInt if_over_days = PBInt.DefaultValue;
    PBInt if_over_hrs = PBInt.DefaultValue;
    PBInt if_under_days = PBInt.DefaultValue;
    PBInt if_under_hrs = PBInt.DefaultValue;
    PBInt hour = PBInt.DefaultValue;
    PBInt minute = PBInt.DefaultValue;
    PBInt second = PBInt.DefaultValue;
    PBInt under_hour = PBInt.DefaultValue;
    PBInt esc2_over_days = PBInt.DefaultValue;
    PBInt esc2_over_hrs = PBInt.DefaultValue;
    PBInt esc3_over_days = PBInt.DefaultValue;
    PBInt esc3_over_hrs = PBInt.DefaultValue;
    PBInt esc4_over_days = PBInt.DefaultValue;
    PBInt esc4_over_hrs = PBInt.DefaultValue;
    PBInt esc5_over_days = PBInt.DefaultValue;
    PBInt esc5_over_hrs = PBInt.DefaultValue;
    PBInt index = PBInt.DefaultValue;
    PBInt add_days = PBInt.DefaultValue;
    PBInt add_hrs = PBInt.DefaultValue;
    PBInt rem_hrs = PBInt.DefaultValue;
    PBInt extra_days = PBInt.DefaultValue;
    PBString esc_type = PBString.DefaultValue;
    PBString escalation_ind = PBString.DefaultValue;
    PBString assigned = PBString.DefaultValue;
    PBString service = PBString.DefaultValue;
    PBString request = PBString.DefaultValue;
    PBString function_code = PBString.DefaultValue;
    PBString esc2_esc_ind = PBString.DefaultValue;
    PBString esc3_esc_ind = PBString.DefaultValue;
    PBString esc4_esc_ind = PBString.DefaultValue;
    PBString esc5_esc_ind = PBString.DefaultValue;
    PBString oride_ind = PBString.DefaultValue;
    PBDateTime due_date = PBDateTime.DefaultValue;
    PBDateTime due_time = PBDateTime.DefaultValue;
    PBDateTime timer_date = PBDateTime.DefaultValue;
    PBDateTime timer_time = PBDateTime.DefaultValue;
    PBDate base_date = PBDate.DefaultValue;
    PBDate new_date = PBDate.DefaultValue;
    PBTime start_time = PBTime.DefaultValue;
    PBTime new_time = PBTime.DefaultValue;
    PBBoolean use_function = PBBoolean.DefaultValue;
    // Holds one entry per escalation level, each with days, hours, an active indicator and a timer
    // type; it is filled after the due timer is written and then walked in index order.
    PBUnboundedArray esc_list = new PBUnboundedArray(typeof(c__s_actionreq_esc));
    act_id = a_act_id;
    req_id = a_req_id;
    due_date = a_due_date;
    due_time = a_due_time;
    assigned = a_assigned;
    service = a_service;
    request = a_request;
    function_code = a_function;
    // A null, empty or single-space function counts as no function. use_function is set so that
    // the branch after the override lookup keeps the caller's value as it is.
    if ((bool)(PBSystemFunctions.IsNull((PBAny) function_code) | function_code == new PBString("") | function_code == new PBString(" ")))
    {
      use_function = new PBBoolean(true);
    }
    else
    {
      // Starts as "N"; the null or empty check below also turns a missing value into "N", so only
      // an explicit "Y" counts as an override.
      oride_ind = new PBString("N");
      IPBValue[] orideOutputs = new IPBValue[] { oride_ind };
      IntPtr orideSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      // The SQL text is split at the points where bound values go: service, request and function
      // code fill the gaps between fragments, in that order.
      string[] orideSql = new string[]
      {
        "select oride_ind     from sr_request_fncts    where service_code = ",
        "    and request_code = ",
        "    and function_code = ",
        " "
      };
      DBStatement orideStmt = new DBStatement(orideSql, new IPBValue[] { service, request, function_code });
      DBOutputVarInfo[] orideOutputInfo = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
      DBStatement orideSelect = new DBStatement(orideStmt, orideOutputInfo);
      IPBValue[] orideInputs = new IPBValue[] { service, request, function_code };
      PBDataType[] orideTypes = new PBDataType[] { SqlString };
      // Runs the select against the application's sqlca; the override value is read back from
      // orideOutputs on the next line.
      PBSQL.Select(orideSession, orideSelect, orideInputs, orideOutputs, orideTypes, c__traveller.GetCurrentApplication().sqlca);
      oride_ind = (PBString) orideOutputs[0];
      sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      if ((bool)(PBSystemFunctions.IsNull((PBAny) oride_ind) | oride_ind == new PBString("")))
        oride_ind = new PBString("N");
      // Only an override of "Y" makes the settings lookup match on the real function code; any
      // other value falls back to the blank function code below.
      if ((bool)(oride_ind == new PBString("Y")))
        use_function = new PBBoolean(true);
    }
    // Without the function, the blank code depends on the DBMS type: "O" uses a single space and
    // other types use an empty string. The retry below applies the same rule.
    if ((bool)(use_function == new PBBoolean(true)))
      function_code = a_function;
    else if ((bool)(a_dbms_type == new PBString("O")))
      function_code = new PBString(" ");
    else
      function_code = new PBString("");

    // The 17 output slots, the 17 entries of escTypes and the cast indices after the select must
    // follow the order of the selected columns; moving one column means changing all of them, and
    // the retry block too.
    IPBValue[] escOutputs = new IPBValue[]
    {
      if_over_days, if_over_hrs, if_under_days, if_under_hrs, escalation_ind,
      esc2_over_days, esc2_over_hrs, esc2_esc_ind,
      esc3_over_days, esc3_over_hrs, esc3_esc_ind,
      esc4_over_days, esc4_over_hrs, esc4_esc_ind,
      esc5_over_days, esc5_over_hrs, esc5_esc_ind
    };
    IntPtr escSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
    string[] escSql = new string[]
    {
      "select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days,esc2_over_hrs,   esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days,esc4_over_hrs,esc4_esc_ind,   esc5_over_days,esc5_over_hrs,esc5_esc_ind     from sr_actn_reqd_code    where service_code = ",
      "    and request_code = ",
      "    and function_code = ",
      "    and assign_code = ",
      " "
    };
    DBStatement escStmt = new DBStatement(escSql, new IPBValue[] { service, request, function_code, assigned });
    // One output descriptor per selected column, so the count has to match the column list.
    DBOutputVarInfo[] escOutputInfo = new DBOutputVarInfo[17];
    for (int n = 0; n < escOutputInfo.Length; n++)
      escOutputInfo[n] = new DBOutputVarInfo(false);
    DBStatement escSelect = new DBStatement(escStmt, escOutputInfo);
    IPBValue[] escInputs = new IPBValue[] { service, request, function_code, assigned };
    PBDataType[] escTypes = new PBDataType[]
    {
      SqlNumber, SqlNumber, SqlNumber, SqlNumber, SqlString,
      SqlNumber, SqlNumber, SqlString,
      SqlNumber, SqlNumber, SqlString,
      SqlNumber, SqlNumber, SqlString,
      SqlNumber, SqlNumber, SqlString
    };
    PBSQL.Select(escSession, escSelect, escInputs, escOutputs, escTypes, c__traveller.GetCurrentApplication().sqlca);
    if_over_days = (PBInt) escOutputs[0];
    if_over_hrs = (PBInt) escOutputs[1];
    if_under_days = (PBInt) escOutputs[2];
    if_under_hrs = (PBInt) escOutputs[3];
    escalation_ind = (PBString) escOutputs[4];
    esc2_over_days = (PBInt) escOutputs[5];
    esc2_over_hrs = (PBInt) escOutputs[6];
    esc2_esc_ind = (PBString) escOutputs[7];
    esc3_over_days = (PBInt) escOutputs[8];
    esc3_over_hrs = (PBInt) escOutputs[9];
    esc3_esc_ind = (PBString) escOutputs[10];
    esc4_over_days = (PBInt) escOutputs[11];
    esc4_over_hrs = (PBInt) escOutputs[12];
    esc4_esc_ind = (PBString) escOutputs[13];
    esc5_over_days = (PBInt) escOutputs[14];
    esc5_over_hrs = (PBInt) escOutputs[15];
    esc5_esc_ind = (PBString) escOutputs[16];
    sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // Any nonzero SQLCODE, including "no row", runs the same select a second time with the blank
    // function code for the DBMS type, as above. Only a second failure shows the setup message. The
    // function carries on either way, so the timers are built from whatever values the select left
    // behind.
    if ((bool)(sqlcode != (PBLong) new PBInt(0)))
    {
      if ((bool)(a_dbms_type == new PBString("O")))
        function_code = new PBString(" ");
      else
        function_code = new PBString("");
      IPBValue[] retryOutputs = new IPBValue[]
      {
        if_over_days, if_over_hrs, if_under_days, if_under_hrs, escalation_ind,
        esc2_over_days, esc2_over_hrs, esc2_esc_ind,
        esc3_over_days, esc3_over_hrs, esc3_esc_ind,
        esc4_over_days, esc4_over_hrs, esc4_esc_ind,
        esc5_over_days, esc5_over_hrs, esc5_esc_ind
      };
      IntPtr retrySession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      string[] retrySql = new string[]
      {
        "select if_over_days,if_over_hrs,if_under_days,if_under_hrs,escalation_ind,esc2_over_days,esc2_over_hrs,   esc2_esc_ind,esc3_over_days,esc3_over_hrs,esc3_esc_ind,esc4_over_days,esc4_over_hrs,esc4_esc_ind,   esc5_over_days,esc5_over_hrs,esc5_esc_ind     from sr_actn_reqd_code    where service_code = ",
        "    and request_code = ",
        "    and function_code = ",
        "    and assign_code = ",
        " "
      };
      DBStatement retryStmt = new DBStatement(retrySql, new IPBValue[] { service, request, function_code, assigned });
      DBOutputVarInfo[] retryOutputInfo = new DBOutputVarInfo[17];
      for (int n = 0; n < retryOutputInfo.Length; n++)
        retryOutputInfo[n] = new DBOutputVarInfo(false);
      DBStatement retrySelect = new DBStatement(retryStmt, retryOutputInfo);
      IPBValue[] retryInputs = new IPBValue[] { service, request, function_code, assigned };
      PBDataType[] retryTypes = new PBDataType[]
      {
        SqlNumber, SqlNumber, SqlNumber, SqlNumber, SqlString,
        SqlNumber, SqlNumber, SqlString,
        SqlNumber, SqlNumber, SqlString,
        SqlNumber, SqlNumber, SqlString,
        SqlNumber, SqlNumber, SqlString
      };
      PBSQL.Select(retrySession, retrySelect, retryInputs, retryOutputs, retryTypes, c__traveller.GetCurrentApplication().sqlca);
      if_over_days = (PBInt) retryOutputs[0];
      if_over_hrs = (PBInt) retryOutputs[1];
      if_under_days = (PBInt) retryOutputs[2];
      if_under_hrs = (PBInt) retryOutputs[3];
      escalation_ind = (PBString) retryOutputs[4];
      esc2_over_days = (PBInt) retryOutputs[5];
      esc2_over_hrs = (PBInt) retryOutputs[6];
      esc2_esc_ind = (PBString) retryOutputs[7];
      esc3_over_days = (PBInt) retryOutputs[8];
      esc3_over_hrs = (PBInt) retryOutputs[9];
      esc3_esc_ind = (PBString) retryOutputs[10];
      esc4_over_days = (PBInt) retryOutputs[11];
      esc4_over_hrs = (PBInt) retryOutputs[12];
      esc4_esc_ind = (PBString) retryOutputs[13];
      esc5_over_days = (PBInt) retryOutputs[14];
      esc5_over_hrs = (PBInt) retryOutputs[15];
      esc5_esc_ind = (PBString) retryOutputs[16];
      sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
      // The message names the four keys used by the retry, so the function code shown is the blank
      // one, not the caller's.
      if ((bool)(sqlcode != (PBLong) new PBInt(0)))
        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("System Setup Problem!"), new PBString("Action required missing for ") + service + new PBString("/") + request + new PBString("/") + function_code + new PBString("/") + assigned + new PBString(" Call your system administrator!"), new PBIconValue(StopSignIcon));
    }

    // The plain due timer is written at the exact due date and time before any escalation value is
    // used, so it is written even when both selects failed.
    timer_date = due_date;
    timer_time = due_time;
    esc_type = new PBString("T");
    c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref timer_date, timer_time, req_id, act_id, esc_type, new PBString(""));

    // Null counts become 0 and a null or empty indicator becomes "N", so a level with no settings
    // is skipped in the loop and adds nothing to the offsets.
    if ((bool) PBSystemFunctions.IsNull((PBAny) if_over_days))
      if_over_days = new PBInt(0);
    if ((bool) PBSystemFunctions.IsNull((PBAny) if_over_hrs))
      if_over_hrs = new PBInt(0);
    if ((bool)(PBSystemFunctions.IsNull((PBAny) escalation_ind) | escalation_ind == new PBString("")))
      escalation_ind = new PBString("N");
    // The overdue level, type "O", is filled first, followed by levels 2 to 5. The loop walks the
    // list in index order, which is what makes each offset build on the ones before it.
    c__s_actionreq_esc pbsActionreqEsc = (c__s_actionreq_esc)(object)((PBArray) esc_list)[esc_list.Extend(1)];
    pbsActionreqEsc.over_days = if_over_days;
    pbsActionreqEsc.over_hrs = if_over_hrs;
    pbsActionreqEsc.esc_ind = escalation_ind;
    pbsActionreqEsc.esc_type = new PBString("O");

    if ((bool) PBSystemFunctions.IsNull((PBAny) esc2_over_days))
      esc2_over_days = new PBInt(0);
    if ((bool) PBSystemFunctions.IsNull((PBAny) esc2_over_hrs))
      esc2_over_hrs = new PBInt(0);
    if ((bool)(PBSystemFunctions.IsNull((PBAny) esc2_esc_ind) | esc2_esc_ind == new PBString("")))
      esc2_esc_ind = new PBString("N");
    pbsActionreqEsc = (c__s_actionreq_esc)(object)((PBArray) esc_list)[esc_list.Extend(2)];
    pbsActionreqEsc.over_days = esc2_over_days;
    pbsActionreqEsc.over_hrs = esc2_over_hrs;
    pbsActionreqEsc.esc_ind = esc2_esc_ind;
    pbsActionreqEsc.esc_type = new PBString("2");

    if ((bool) PBSystemFunctions.IsNull((PBAny) esc3_over_days))
      esc3_over_days = new PBInt(0);
    if ((bool) PBSystemFunctions.IsNull((PBAny) esc3_over_hrs))
      esc3_over_hrs = new PBInt(0);
    if ((bool)(PBSystemFunctions.IsNull((PBAny) esc3_esc_ind) | esc3_esc_ind == new PBString("")))
      esc3_esc_ind = new PBString("N");
    pbsActionreqEsc = (c__s_actionreq_esc)(object)((PBArray) esc_list)[esc_list.Extend(3)];
    pbsActionreqEsc.over_days = esc3_over_days;
    pbsActionreqEsc.over_hrs = esc3_over_hrs;
    pbsActionreqEsc.esc_ind = esc3_esc_ind;
    pbsActionreqEsc.esc_type = new PBString("3");

    if ((bool) PBSystemFunctions.IsNull((PBAny) esc4_over_days))
      esc4_over_days = new PBInt(0);
    if ((bool) PBSystemFunctions.IsNull((PBAny) esc4_over_hrs))
      esc4_over_hrs = new PBInt(0);
    if ((bool)(PBSystemFunctions.IsNull((PBAny) esc4_esc_ind) | esc4_esc_ind == new PBString("")))
      esc4_esc_ind = new PBString("N");
    pbsActionreqEsc = (c__s_actionreq_esc)(object)((PBArray) esc_list)[esc_list.Extend(4)];
    pbsActionreqEsc.over_days = esc4_over_days;
    pbsActionreqEsc.over_hrs = esc4_over_hrs;
    pbsActionreqEsc.esc_ind = esc4_esc_ind;
    pbsActionreqEsc.esc_type = new PBString("4");

    if ((bool) PBSystemFunctions.IsNull((PBAny) esc5_over_days))
      esc5_over_days = new PBInt(0);
    if ((bool) PBSystemFunctions.IsNull((PBAny) esc5_over_hrs))
      esc5_over_hrs = new PBInt(0);
    if ((bool)(PBSystemFunctions.IsNull((PBAny) esc5_esc_ind) | esc5_esc_ind == new PBString("")))
      esc5_esc_ind = new PBString("N");
    pbsActionreqEsc = (c__s_actionreq_esc)(object)((PBArray) esc_list)[esc_list.Extend(5)];
    pbsActionreqEsc.over_days = esc5_over_days;
    pbsActionreqEsc.over_hrs = esc5_over_hrs;
    pbsActionreqEsc.esc_ind = esc5_esc_ind;
    pbsActionreqEsc.esc_type = new PBString("5");

    index = new PBInt(1);
    while ((bool)(index <= (PBInt) PBSystemFunctions.UpperBound((PBAny)esc_list)))
    {
      c__s_actionreq_esc current = (c__s_actionreq_esc)(object)((PBArray) esc_list)[(PBLong) index];
      // A level marked "N" writes no timer and adds none of its days or hours, so the next active
      // level is measured from the last active one.
      if (!(bool)(current.esc_ind == new PBString("N")))
      {
        // add_days and add_hrs are never reset inside the loop, so each active level's offset is
        // the sum of its own and every earlier active level's. Example: overdue 1 day and level 2
        // of 0 days 6 hours give timers at due plus 1 day and due plus 1 day 6 hours.
        add_days += current.over_days;
        add_hrs += current.over_hrs;
        // Only totals above 24 hours are folded into days; exactly 24 stays as hours and is
        // handled by the midnight wrap below. Example: 30 hours gives extra_days 1 and rem_hrs 6,
        // so add_days grows by 1 and add_hrs becomes 6.
        if ((bool)((PBLong) add_hrs > (PBLong) new PBInt(24)))
        {
          extra_days = PBSystemFunctions.Int((PBDouble) add_hrs / (PBDouble) new PBInt(24));
          rem_hrs = (PBInt)((PBLong) add_hrs - (PBLong) extra_days * (PBLong) new PBInt(24));
          if ((bool)((PBLong) rem_hrs < (PBLong) new PBInt(0)))
          {
            extra_days--;
            rem_hrs = (PBInt)((PBLong) add_hrs - (PBLong) extra_days * (PBLong) new PBInt(24));
          }
          add_days += extra_days;
          add_hrs = rem_hrs;
        }
        // Reset so that the days already folded into add_days are not counted twice; from here
        // extra_days holds only this level's midnight carry.
        extra_days = new PBInt(0);
        start_time = PBSystemFunctions.Time((PBAny) due_time);
        if ((bool)(add_hrs == new PBInt(0)))
        {
          new_time = start_time;
        }
        else
        {
          // After folding, add_hrs is at most 24 and hour at most 23, so their sum stays below 48
          // and the single subtraction of 24 below is enough.
          hour = PBSystemFunctions.Hour(start_time);
          minute = PBSystemFunctions.Minute(start_time);
          second = PBSystemFunctions.Second(start_time);
          // Hours that run past midnight move the timer to the next day. For example, due 22:30
          // plus 5 hours gives 03:30 one day later. After this step hour holds the clock hour
          // used for the new time, and add_hrs keeps the offset.
          hour += add_hrs;
          if ((bool)((PBLong) hour > (PBLong) new PBInt(23)))
          {
            extra_days = new PBInt(1);
            hour = (PBInt)((PBLong) hour - (PBLong) new PBInt(24));
          }
          new_time = PBSystemFunctions.Time(hour, minute, second);
        }
        // Only the date part of due_date is used; the day offset plus any midnight carry is
        // applied with RelativeDate. Example: due 22:30 with add_days 1 and add_hrs 5 gives 03:30
        // two days after the due date.
        base_date = PBSystemFunctions.Date((PBAny) due_date);
        if ((bool)((PBLong) add_days + (PBLong) extra_days == (PBLong) new PBInt(0)))
          new_date = base_date;
        else
          new_date = PBSystemFunctions.RelativeDate(base_date, (PBInt)((PBLong) add_days + (PBLong) extra_days));
        // timer_date holds the new date alone and timer_time holds the new date with the new time.
        // Both go to the writer together with this level's type.
        timer_date = PBSystemFunctions.DateTime((PBAny) new_date);
        timer_time = PBSystemFunctions.DateTime(new_date, new_time);
        esc_type = current.esc_type;
        c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref timer_date, timer_time, req_id, act_id, esc_type, new PBString(""));
      }
      index += new PBInt(1);
    }

    // The under timer is written only when under days or under hours holds a nonzero value; null
    // and zero count the same.
    if (!(bool)((PBSystemFunctions.IsNull((PBAny) if_under_days) | if_under_days == new PBInt(0)) & (PBSystemFunctions.IsNull((PBAny) if_under_hrs) | if_under_hrs == new PBInt(0))))
    {
      base_date = PBSystemFunctions.Date((PBAny) due_date);
      if ((bool)(PBSystemFunctions.IsNull((PBAny) if_under_days) | if_under_days == new PBInt(0)))
        new_date = base_date;
      else
        new_date = PBSystemFunctions.RelativeDate(base_date, -if_under_days);
      start_time = PBSystemFunctions.Time((PBAny) due_time);
      if ((bool)(PBSystemFunctions.IsNull((PBAny) if_under_hrs) | if_under_hrs == new PBInt(0)))
      {
        new_time = start_time;
      }
      else
      {
        hour = PBSystemFunctions.Hour(start_time);
        minute = PBSystemFunctions.Minute(start_time);
        second = PBSystemFunctions.Second(start_time);
        // Hours are taken off the clock hour with at most one day borrowed. Example: due 01:15:00
        // with 3 under hours gives -2, so the timer is set to 22:15:00 on the day before.
        under_hour = (PBInt)((PBLong) hour - (PBLong) if_under_hrs);
        if ((bool)((PBLong) under_hour < (PBLong) new PBInt(0)))
        {
          under_hour = (PBInt)((PBLong) under_hour + (PBLong) new PBInt(24));
          new_date = PBSystemFunctions.RelativeDate(new_date, new PBInt(-1));
        }
        // The new time is built from an "h:m:s" string of the three parts.
        new_time = PBSystemFunctions.Time(PBSystemFunctions.String((PBAny) under_hour) + new PBString(":") + PBSystemFunctions.String((PBAny) minute) + new PBString(":") + PBSystemFunctions.String((PBAny) second));
      }
      timer_date = PBSystemFunctions.DateTime((PBAny) new_date);
      timer_time = PBSystemFunctions.DateTime(new_date, new_time);
      esc_type = new PBString("U");
      c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref timer_date, timer_time, req_id, act_id, esc_type, new PBString(""));
      // The "$" timer is set two seconds after the "U" timer. Its date is taken from timer_time,
      // and RelativeTime shifts only the time of day.
      start_time = PBSystemFunctions.RelativeTime(PBSystemFunctions.Time((PBAny) timer_time), (PBLong) new PBInt(2));
      timer_time = PBSystemFunctions.DateTime(PBSystemFunctions.Date((PBAny) timer_time), start_time);
      // timer_date is passed on as it stands after the "U" call, which takes it by reference.
      c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref timer_date, timer_time, req_id, act_id, new PBString("$"), new PBString(""));
    }
  }

  public c__f_rs_act_new_timer()
  {
  }
}
