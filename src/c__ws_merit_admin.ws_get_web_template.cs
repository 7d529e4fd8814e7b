public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Returns a base64-encoded web template for a request category after checking the caller's
    /// login. A failed login copies the login status and message into the result. A null or zero
    /// category_id gives status -1. Otherwise the category's service, request and function codes
    /// choose which table holds the template. The success path sets web_template_data but leaves
    /// ws_status and ws_message as created.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_web_template", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__web_template ws_get_web_template(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong category_id) {
      Sybase.PowerBuilder.PBLong l_ret = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong l_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_category_txt = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_override_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_template_data = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
      Sybase.PowerBuilder.PBBlob lblb_web_template = Sybase.PowerBuilder.PBBlob.DefaultValue;
      c__web_template lstr_web_template = (c__web_template)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_template));
      c__login_result lstr_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
      // The login result is cloned, so the fields read below belong to this call's own copy.
      lstr_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
      lb_validated = lstr_login_result.validated;
      l_ret = lstr_login_result.ws_status;
      ls_message = lstr_login_result.ws_message;
      // On failed validation no query runs, and web_template_data stays unset.
      if (lb_validated == new Sybase.PowerBuilder.PBBoolean(false)) {
        lstr_web_template.ws_status = l_ret;
        lstr_web_template.ws_message = ls_message;
      }
      else {
        // The non-short-circuit OR sends both a null and a zero category_id to the error branch at
        // the else below, before any query is built.
        if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)category_id) | category_id == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
          // The array is seeded with the current locals and passed as the output buffer: Select
          // fills it in column order, and the values are read back into the locals afterwards.
          Sybase.PowerBuilder.IPBValue[] lv_category = new Sybase.PowerBuilder.IPBValue[4];
          lv_category[0] = ls_service_code;
          lv_category[1] = ls_request_code;
          lv_category[2] = ls_function_code;
          lv_category[3] = ls_category_txt;
          // category_id is bound between the two SQL text fragments, so the statement reads from
          // sr_look_category where category_id equals the argument.
          Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select service_code,request_code,function_code,category_txt " + "    from sr_look_category" + "    where category_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{category_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{category_id}, lv_category, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
          ls_service_code = (Sybase.PowerBuilder.PBString)lv_category[0];
          ls_request_code = (Sybase.PowerBuilder.PBString)lv_category[1];
          ls_function_code = (Sybase.PowerBuilder.PBString)lv_category[2];
          ls_category_txt = (Sybase.PowerBuilder.PBString)lv_category[3];
          // Null codes become empty strings so that the comparisons below treat a missing column
          // as blank rather than as null.
          if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_service_code)) {
            ls_service_code = new Sybase.PowerBuilder.PBString("");
          }
          if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_request_code)) {
            ls_request_code = new Sybase.PowerBuilder.PBString("");
          }
          if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_function_code)) {
            ls_function_code = new Sybase.PowerBuilder.PBString("");
          }
          // A template needs at least a service or a request code. For example, service "" and
          // request "" with category text "Misc" yields status -1 and the message naming the Misc
          // category. Note that ls_category_txt is not defaulted from null like the other three
          // codes.
          if (ls_service_code == new Sybase.PowerBuilder.PBString("") & ls_request_code == new Sybase.PowerBuilder.PBString("")) {
            lstr_web_template.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
            lstr_web_template.ws_message = new Sybase.PowerBuilder.PBString("Error - No Service/Request/Function is setup for ") + ls_category_txt + new Sybase.PowerBuilder.PBString(" Category");
          }
          else {
            // The override flag is only looked up when a function code exists. With an empty
            // function code, ls_override_ind keeps its initial value, is not "Y", and the
            // request-type table is used.
            if (ls_function_code != new Sybase.PowerBuilder.PBString("")) {
              Sybase.PowerBuilder.IPBValue[] lv_override = new Sybase.PowerBuilder.IPBValue[1];
              lv_override[0] = ls_override_ind;
              // The three codes are bound in the order service, request, function, matching the
              // three placeholders between the SQL fragments.
              Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select oride_ind " + "    from sr_request_fncts" + "    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lv_override, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
              ls_override_ind = (Sybase.PowerBuilder.PBString)lv_override[0];
              // A missing or blank override flag is treated as "N", so only an explicit "Y"
              // selects the function-level template.
              if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)ls_override_ind) | ls_override_ind == new Sybase.PowerBuilder.PBString(""))) {
                ls_override_ind = new Sybase.PowerBuilder.PBString("N");
              }
            }
            // "Y" reads the template stored per service, request and function in sr_request_fncts.
            // Any other value reads the template shared by the service and request in
            // sr_request_types.
            if (ls_override_ind == new Sybase.PowerBuilder.PBString("Y")) {
              Sybase.PowerBuilder.IPBValue[] lv_template = new Sybase.PowerBuilder.IPBValue[1];
              lv_template[0] = lblb_web_template;
              // SelectBlob fills lv_template[0], and it is copied back into lblb_web_template on
              // the next line.
              Sybase.PowerBuilder.DB.PBSQL.SelectBlob(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"selectblob web_template " + "    from sr_request_fncts" + "    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lv_template, c__traveller.GetCurrentApplication().sqlca);
              lblb_web_template = (Sybase.PowerBuilder.PBBlob)lv_template[0];
            }
            else {
              Sybase.PowerBuilder.IPBValue[] lv_template = new Sybase.PowerBuilder.IPBValue[1];
              lv_template[0] = lblb_web_template;
              Sybase.PowerBuilder.DB.PBSQL.SelectBlob(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"selectblob web_template " + "    from sr_request_types" + "    where service_code = ", "    and request_code = ", " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}, lv_template, c__traveller.GetCurrentApplication().sqlca);
              lblb_web_template = (Sybase.PowerBuilder.PBBlob)lv_template[0];
            }
            // The blob is decoded as ANSI text before encoding. If no row was found, the blob
            // keeps its initial value and the resulting string is what the emptiness test below
            // sees.
            ls_template_data = Sybase.PowerBuilder.PBSystemFunctions.String(lblb_web_template, new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.ANSI));
            // Only non-empty text is base64-encoded, so an empty template is returned as an empty
            // string.
            if (ls_template_data != new Sybase.PowerBuilder.PBString("")) {
              ls_template_data = c__f_encode_base64_string.f_encode_base64_string(ls_template_data);
            }
            lstr_web_template.web_template_data = ls_template_data;
          }
        }
        else {
          lstr_web_template.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
          lstr_web_template.ws_message = new Sybase.PowerBuilder.PBString("Error - Please provide a category");
        }
      }
      // Only the login message is searched, not the messages set in this method. The connection is
      // stopped unless that message contains "database", so a login message mentioning the
      // database leaves the Stop call out.
      l_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_message, new Sybase.PowerBuilder.PBString("database"));
      if (l_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
        Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      }
      return lstr_web_template;
    }
    
    /// <summary>
    /// Lists the template bookmark fields (code, type, description) from sr_template_fields for a
    /// validated login. A failed login returns only the login status and message. The same
    /// "database" message test as in ws_get_web_template decides whether the connection is stopped
    /// afterwards.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_web_template_bookmarks", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__web_template_bm_list ws_get_web_template_bookmarks(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password) {
      Sybase.PowerBuilder.PBLong l_ret = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong l_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_field_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_field_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString ls_field_desc = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBBoolean lb_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
      c__web_template_bm_list lstr_all_bookmarks = (c__web_template_bm_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_template_bm_list));
      c__login_result lstr_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
      Sybase.PowerBuilder.DB.DBCursor c1_field_select = null;
      // The login check is the same as in ws_get_web_template: the result is cloned, then its
      // validated, status and message fields are copied into locals.
      lstr_login_result = (c__login_result)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_check_login.f_check_login(user_id, password));
      lb_validated = lstr_login_result.validated;
      l_ret = lstr_login_result.ws_status;
      ls_message = lstr_login_result.ws_message;
      if (lb_validated == new Sybase.PowerBuilder.PBBoolean(false)) {
        lstr_all_bookmarks.ws_status = l_ret;
        lstr_all_bookmarks.ws_message = ls_message;
      }
      else {
        // The cursor selects every row of sr_template_fields with no filter or ordering clause.
        c1_field_select = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"select field_code,field_type,field_desc from sr_template_fields "}, null, c__traveller.GetCurrentApplication().sqlca);
        if (c1_field_select == null) {
          c1_field_select = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"select field_code,field_type,field_desc from sr_template_fields "}, null, c__traveller.GetCurrentApplication().sqlca);
        }
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1_field_select);
        // The do-while fetches at least once. Each pass with SQLCode 0 appends one entry. The
        // first non-zero code, whether end of rows or an error, ends the loop without appending.
        // For example, 3 rows give entries 1 to 3, and the fourth fetch stops the loop.
        do {
          Sybase.PowerBuilder.IPBValue[] lv_field = new Sybase.PowerBuilder.IPBValue[3];
          lv_field[0] = ls_field_code;
          lv_field[1] = ls_field_type;
          lv_field[2] = ls_field_desc;
          // Fetch writes the next row's three columns into lv_field in select order, and they are
          // copied back to the locals below.
          Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1_field_select, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_field);
          ls_field_code = (Sybase.PowerBuilder.PBString)lv_field[0];
          ls_field_type = (Sybase.PowerBuilder.PBString)lv_field[1];
          ls_field_desc = (Sybase.PowerBuilder.PBString)lv_field[2];
          // The row is kept only when this fetch succeeded, so values left over from a failed
          // fetch are never stored.
          if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
            // ll_count is incremented first, giving 1-based element indexes. Each of the three
            // assignments below calls Extend with that same count, so all three write into one
            // element.
            ll_count++;
            ((c__web_template_bm_details)((Sybase.PowerBuilder.PBArray)lstr_all_bookmarks.web_template_bm_dets)[lstr_all_bookmarks.web_template_bm_dets.Extend((int)ll_count)]).field_code = ls_field_code;
            ((c__web_template_bm_details)((Sybase.PowerBuilder.PBArray)lstr_all_bookmarks.web_template_bm_dets)[lstr_all_bookmarks.web_template_bm_dets.Extend((int)ll_count)]).field_type = ls_field_type;
            ((c__web_template_bm_details)((Sybase.PowerBuilder.PBArray)lstr_all_bookmarks.web_template_bm_dets)[lstr_all_bookmarks.web_template_bm_dets.Extend((int)ll_count)]).field_desc = ls_field_desc;
          }
        } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0));
        // The cursor is closed on every validated path once fetching stops, including when the
        // first fetch returns no row.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1_field_select);
      }
      // The connection is stopped unless the login message contains "database".
      l_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_message, new Sybase.PowerBuilder.PBString("database"));
      if (l_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)) {
        Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      }
      return lstr_all_bookmarks;
    }
    
    /// <summary>
    /// The constructor event is triggered only after the base create has run, so handlers see a
    /// fully created object.
    /// </summary>
    [Sybase.PowerBuilder.PBEventAttribute("create")]
    public override void create() {
      base.create();
      this.TriggerEvent(new Sybase.PowerBuilder.PBString("constructor"));
    }
    
    /// <summary>
    /// The destructor event fires before the base destroy, while the object is still intact.
    /// </summary>
    [Sybase.PowerBuilder.PBEventAttribute("destroy")]
    public override void destroy() {
      this.TriggerEvent(new Sybase.PowerBuilder.PBString("destructor"));
      base.destroy();
    }
    
    /// <summary>
    /// Instance transaction variable registered for the PowerBuilder object ws_merit_admin. The
    /// methods shown query through the application's sqlca instead.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "proptransobj", null, "ws_merit_admin", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBTransaction proptransobj = null;
    
    /// <summary>
    /// Runs _init so that a directly constructed instance is set up the same way as one created by
    /// the session.
    /// </summary>
    public c__ws_merit_admin() {
      this._init();
    }
    
    /// <summary>
    /// Converts a PowerBuilder any to this type. An unbounded any array is unpacked into a new
    /// instance, which yields null when FromUnboundedAnyArray reports zero or less. Any other value
    /// is cast directly, so a value of an unrelated type throws InvalidCastException.
    /// </summary>
    public static explicit operator c__ws_merit_admin(Sybase.PowerBuilder.PBAny v) {
        if (v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray) {
          Sybase.PowerBuilder.PBUnboundedAnyArray src = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value;
          c__ws_merit_admin ret = new c__ws_merit_admin();
          if (ret.FromUnboundedAnyArray(src) > 0) {
            return ret;
          }
          else {
            return null;
          }
        }
        else {
          return (c__ws_merit_admin)v.Value;
        }
    }

}
