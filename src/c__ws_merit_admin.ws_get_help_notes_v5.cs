	public partial class c__ws_merit_admin : global::Sybase.PowerBuilder.PBNonVisualObject
	{
		/// <summary>
		/// Returns help notes for a service, and optionally for a request and a function within it,
		/// to a caller who must first pass a login check. After login it looks up the caller's
		/// responsible code, then goes through up to three tiers in the same way: fetch help text
		/// and a document name, decide whether either has content, and if so fill the matching
		/// text, URL and read-indicator fields. The read indicator comes from counting sr_read_help
		/// rows for the responsible code. On login failure only the status and message fields are
		/// filled.
		/// </summary>
		[global::Sybase.PowerBuilder.PBFunctionAttribute("ws_get_help_notes_v5", global::Sybase.PowerBuilder.PBModifier.Public, global::Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual c__help_notes_v5 ws_get_help_notes_v5(global::Sybase.PowerBuilder.PBString user_id, global::Sybase.PowerBuilder.PBString password, global::Sybase.PowerBuilder.PBString service_code, global::Sybase.PowerBuilder.PBString request_code, global::Sybase.PowerBuilder.PBString function_code)
		{
			global::Sybase.PowerBuilder.PBLong i_dbrowcount = global::Sybase.PowerBuilder.PBLong.DefaultValue;
			global::Sybase.PowerBuilder.PBLong i_pos = global::Sybase.PowerBuilder.PBLong.DefaultValue;
			global::Sybase.PowerBuilder.PBLong ll_occurrence = global::Sybase.PowerBuilder.PBLong.DefaultValue;
			global::Sybase.PowerBuilder.PBLong ll_ret = global::Sybase.PowerBuilder.PBLong.DefaultValue;
			global::Sybase.PowerBuilder.PBString s_doc_name = global::Sybase.PowerBuilder.PBString.DefaultValue;
			global::Sybase.PowerBuilder.PBString s_function_code_in = global::Sybase.PowerBuilder.PBString.DefaultValue;
			global::Sybase.PowerBuilder.PBString s_request_code_in = global::Sybase.PowerBuilder.PBString.DefaultValue;
			global::Sybase.PowerBuilder.PBString s_responsible_code = global::Sybase.PowerBuilder.PBString.DefaultValue;
			global::Sybase.PowerBuilder.PBString s_return_msg = global::Sybase.PowerBuilder.PBString.DefaultValue;
			global::Sybase.PowerBuilder.PBString s_service_code_in = global::Sybase.PowerBuilder.PBString.DefaultValue;
			global::Sybase.PowerBuilder.PBString s_text = global::Sybase.PowerBuilder.PBString.DefaultValue;
			global::Sybase.PowerBuilder.PBBoolean i_login_ok = global::Sybase.PowerBuilder.PBBoolean.DefaultValue;
			global::Sybase.PowerBuilder.PBBoolean lb_no_help_available = global::Sybase.PowerBuilder.PBBoolean.DefaultValue;
			string[] _obj1, _obj2, _obj3, _obj4;
			// The result object is created through the current PowerBuilder session; its help
			// fields stay unassigned for any tier that yields no content.
			c__help_notes_v5 ls_help_notes = (c__help_notes_v5)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__help_notes_v5));
			c__login_result ls_login_result = (c__login_result)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
			c__st_rs_help_ret ls_help_ret = (c__st_rs_help_ret)((global::Sybase.PowerBuilder.IPBSession)global::Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
			// The login result is cloned so its fields can be read without sharing the object that
			// f_check_login returned.
			ls_login_result = global::Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
			i_login_ok = ls_login_result.validated;
			ll_ret = ls_login_result.ws_status;
			s_return_msg = ls_login_result.ws_message;
			// On a failed login nothing else runs, and the login's status and message are passed
			// straight through to the caller. On success ws_status and ws_message are not set by
			// this method.
			if((global::Sybase.PowerBuilder.PBBoolean)false == i_login_ok)
			{
				ls_help_notes.ws_status = ll_ret;
				ls_help_notes.ws_message = s_return_msg;
			}
			else
			{
				// Embedded SELECT INTO: the single output value is written into this array by
				// PBSQL.Select and read back from index 0 afterwards.
				global::Sybase.PowerBuilder.IPBValue[] _o_s_responsible_code = new global::Sybase.PowerBuilder.IPBValue[] { s_responsible_code };
				global::System.IntPtr _rt1 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] _nm1 = { new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false) };
				global::Sybase.PowerBuilder.DB.DBStatement _stmt1;
				// The responsible code is matched case-insensitively on user_id, so "JSmith" and
				// "jsmith" both find the same sr_responsible row. The user_id value is supplied as
				// a bound input, not spliced into the text.
				_obj1 = new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" };
				global::Sybase.PowerBuilder.IPBValue[] _iv1=new global::Sybase.PowerBuilder.IPBValue[] {user_id};
				_stmt1 = new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(_obj1,_iv1), _nm1);
				global::Sybase.PowerBuilder.IPBValue[] _o_4=new global::Sybase.PowerBuilder.IPBValue[] {user_id};
				global::Sybase.PowerBuilder.PBDataType[] _rd4=new global::Sybase.PowerBuilder.PBDataType[] {global::Sybase.PowerBuilder.PBDataType.String};
				global::Sybase.PowerBuilder.DB.PBSQL.Select(_rt1,_stmt1,_o_4,_o_s_responsible_code,_rd4,c__traveller.GetCurrentApplication().sqlca);
				// This responsible code is the key for all the read-count queries below.
				s_responsible_code = (global::Sybase.PowerBuilder.PBString)_o_s_responsible_code[0];
				// The three codes are copied once so that each tier below uses the same values.
				s_service_code_in = service_code;
				s_request_code_in = request_code;
				s_function_code_in = function_code;
				// Despite its name, this flag becomes true when help content is found, and each
				// tier resets it to false before checking.
				lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(false);
				// Service-level tier: request and function are both passed as the literal "ALL",
				// matching the 'ALL' literals in the count query further down.
				ls_help_ret = global::Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_get_prov_help.f_rs_get_prov_help(s_service_code_in, new global::Sybase.PowerBuilder.PBString("ALL"), new global::Sybase.PowerBuilder.PBString("ALL")));
				s_text = ls_help_ret.s_help_text;
				s_doc_name = ls_help_ret.s_doc_name;
				// Null text or document name is turned into an empty string so that the Trim
				// comparisons below work on a real value.
				if(true == (bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_text))
				{
					s_text = new global::Sybase.PowerBuilder.PBString("");
				}
				if(true == (bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_doc_name))
				{
					s_doc_name = new global::Sybase.PowerBuilder.PBString("");
				}
				i_pos = global::Sybase.PowerBuilder.PBSystemFunctions.Len(s_text);
				// Help counts as present when the trimmed text is non-empty; only if it is not
				// does the document name get checked. For example, text "   " with document name
				// "guide.pdf" still sets the flag, through the second check.
				if(global::Sybase.PowerBuilder.PBSystemFunctions.Trim(s_text) != (global::Sybase.PowerBuilder.PBString)"")
				{
					lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(true);
				}
				if((global::Sybase.PowerBuilder.PBBoolean)false == lb_no_help_available)
				{
					if(global::Sybase.PowerBuilder.PBSystemFunctions.Trim(s_doc_name) != (global::Sybase.PowerBuilder.PBString)"")
					{
						lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(true);
					}
				}
				if((global::Sybase.PowerBuilder.PBBoolean)true == lb_no_help_available)
				{
					// Help text is Base64-encoded before it is returned, while the URL field gets
					// the document name as-is.
					ls_help_notes.serv_help_text = c__f_encode_base64_string.f_encode_base64_string(ls_help_ret.s_help_text);
					ls_help_notes.serv_help_url = ls_help_ret.s_doc_name;
					global::Sybase.PowerBuilder.IPBValue[] _o_ll_occurrence = new global::Sybase.PowerBuilder.IPBValue[] { ll_occurrence };
					global::System.IntPtr _rt2 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] _nm2 = { new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false) };
					global::Sybase.PowerBuilder.DB.DBStatement _stmt2;
					// Counts rows recording that this responsible code has read the service-level
					// help, where request and function are both 'ALL'.
					_obj2 = new string[] { "select count (responsible_code)    from sr_read_help    where responsible_code = ", "    and service_code = ", "    and request_code = 'ALL'    and function_code = 'ALL' " };
					global::Sybase.PowerBuilder.IPBValue[] _iv2=new global::Sybase.PowerBuilder.IPBValue[] {s_responsible_code, s_service_code_in};
					_stmt2 = new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(_obj2,_iv2), _nm2);
					global::Sybase.PowerBuilder.IPBValue[] _o_3=new global::Sybase.PowerBuilder.IPBValue[] {s_responsible_code, s_service_code_in};
					global::Sybase.PowerBuilder.PBDataType[] _rd3=new global::Sybase.PowerBuilder.PBDataType[] {global::Sybase.PowerBuilder.PBDataType.Long};
					global::Sybase.PowerBuilder.DB.PBSQL.Select(_rt2,_stmt2,_o_3,_o_ll_occurrence,_rd3,c__traveller.GetCurrentApplication().sqlca);
					ll_occurrence = (global::Sybase.PowerBuilder.PBLong)_o_ll_occurrence[0];
					// Any non-zero count means the help has been read. For example, a count of 0
					// gives "N", and counts of 1 or 3 both give "Y".
					if((global::Sybase.PowerBuilder.PBLong)0 == ll_occurrence)
					{
						ls_help_notes.serv_read_ind = new global::Sybase.PowerBuilder.PBString("N");
					}
					else
					{
						ls_help_notes.serv_read_ind = new global::Sybase.PowerBuilder.PBString("Y");
					}
				}
				// State is reset before the request tier so that values from the service tier
				// cannot leak into it.
				s_text = new global::Sybase.PowerBuilder.PBString("");
				s_doc_name = new global::Sybase.PowerBuilder.PBString("");
				lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(false);
				// Request-level tier: uses the caller's request code with function fixed to "ALL",
				// and a different lookup function than the service tier.
				ls_help_ret = global::Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_get_help_text.f_rs_get_help_text(s_service_code_in, s_request_code_in, new global::Sybase.PowerBuilder.PBString("ALL")));
				s_text = ls_help_ret.s_help_text;
				s_doc_name = ls_help_ret.s_doc_name;
				if(true == (bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_text))
				{
					s_text = new global::Sybase.PowerBuilder.PBString("");
				}
				if(true == (bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_doc_name))
				{
					s_doc_name = new global::Sybase.PowerBuilder.PBString("");
				}
				// Same content test as the service tier: trimmed text first, then the trimmed
				// document name.
				if(global::Sybase.PowerBuilder.PBSystemFunctions.Trim(s_text) != (global::Sybase.PowerBuilder.PBString)"")
				{
					lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(true);
				}
				if((global::Sybase.PowerBuilder.PBBoolean)false == lb_no_help_available)
				{
					if(global::Sybase.PowerBuilder.PBSystemFunctions.Trim(s_doc_name) != (global::Sybase.PowerBuilder.PBString)"")
					{
						lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(true);
					}
				}
				if((global::Sybase.PowerBuilder.PBBoolean)true == lb_no_help_available)
				{
					ls_help_notes.req_help_text = c__f_encode_base64_string.f_encode_base64_string(ls_help_ret.s_help_text);
					ls_help_notes.req_help_url = ls_help_ret.s_doc_name;
					global::Sybase.PowerBuilder.IPBValue[] _o_ll_occurrence_0 = new global::Sybase.PowerBuilder.IPBValue[] { ll_occurrence };
					global::System.IntPtr _rt3 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] _nm3 = { new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false) };
					global::Sybase.PowerBuilder.DB.DBStatement _stmt3;
					// The same read-count lookup as before, now narrowed to the caller's request
					// code with function 'ALL'.
					_obj3 = new string[] { "select count (responsible_code)    from sr_read_help    where responsible_code = ", "    and service_code = ", "    and request_code = ", "    and function_code = 'ALL' " };
					global::Sybase.PowerBuilder.IPBValue[] _iv3=new global::Sybase.PowerBuilder.IPBValue[] {s_responsible_code, s_service_code_in, s_request_code_in};
					_stmt3 = new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(_obj3,_iv3), _nm3);
					global::Sybase.PowerBuilder.IPBValue[] _o_2=new global::Sybase.PowerBuilder.IPBValue[] {s_responsible_code, s_service_code_in, s_request_code_in};
					global::Sybase.PowerBuilder.PBDataType[] _rd2=new global::Sybase.PowerBuilder.PBDataType[] {global::Sybase.PowerBuilder.PBDataType.Long};
					global::Sybase.PowerBuilder.DB.PBSQL.Select(_rt3,_stmt3,_o_2,_o_ll_occurrence_0,_rd2,c__traveller.GetCurrentApplication().sqlca);
					ll_occurrence = (global::Sybase.PowerBuilder.PBLong)_o_ll_occurrence_0[0];
					// Read indicator for the request tier, with 0 giving "N" and anything else
					// giving "Y".
					if((global::Sybase.PowerBuilder.PBLong)0 == ll_occurrence)
					{
						ls_help_notes.req_read_ind = new global::Sybase.PowerBuilder.PBString("N");
					}
					else
					{
						ls_help_notes.req_read_ind = new global::Sybase.PowerBuilder.PBString("Y");
					}
				}
				// The function tier runs only when a function code was supplied. The test is for
				// null or exactly "", with no Trim, so a code of "  " still enters this block.
				if((global::Sybase.PowerBuilder.PBBoolean)true != global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(function_code) && function_code != (global::Sybase.PowerBuilder.PBString)"")
				{
					s_text = new global::Sybase.PowerBuilder.PBString("");
					s_doc_name = new global::Sybase.PowerBuilder.PBString("");
					lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(false);
					// Function-level tier: all three caller codes are passed to the same help-text
					// lookup used for the request tier.
					ls_help_ret = global::Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_rs_get_help_text.f_rs_get_help_text(s_service_code_in, s_request_code_in, s_function_code_in));
					s_text = ls_help_ret.s_help_text;
					s_doc_name = ls_help_ret.s_doc_name;
					if(true == (bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_text))
					{
						s_text = new global::Sybase.PowerBuilder.PBString("");
					}
					if(true == (bool)global::Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_doc_name))
					{
						s_doc_name = new global::Sybase.PowerBuilder.PBString("");
					}
					// Same two-step content test as the earlier tiers.
					if(global::Sybase.PowerBuilder.PBSystemFunctions.Trim(s_text) != (global::Sybase.PowerBuilder.PBString)"")
					{
						lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(true);
					}
					if((global::Sybase.PowerBuilder.PBBoolean)false == lb_no_help_available)
					{
						if(global::Sybase.PowerBuilder.PBSystemFunctions.Trim(s_doc_name) != (global::Sybase.PowerBuilder.PBString)"")
						{
							lb_no_help_available = new global::Sybase.PowerBuilder.PBBoolean(true);
						}
					}
					if((global::Sybase.PowerBuilder.PBBoolean)true == lb_no_help_available)
					{
						ls_help_notes.func_help_text = c__f_encode_base64_string.f_encode_base64_string(ls_help_ret.s_help_text);
						ls_help_notes.func_help_url = ls_help_ret.s_doc_name;
						global::Sybase.PowerBuilder.IPBValue[] _o_ll_occurrence_1 = new global::Sybase.PowerBuilder.IPBValue[] { ll_occurrence };
						global::System.IntPtr _rt4 = global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
						global::Sybase.PowerBuilder.DB.DBOutputVarInfo[] _nm4 = { new global::Sybase.PowerBuilder.DB.DBOutputVarInfo(false) };
						global::Sybase.PowerBuilder.DB.DBStatement _stmt4;
						// All four keys are bound here, so only a read row for this exact service,
						// request and function combination is counted.
						_obj4 = new string[] { "select count (responsible_code)    from sr_read_help    where responsible_code = ", "    and service_code = ", "    and request_code = ", "    and function_code = ", " " };
						global::Sybase.PowerBuilder.IPBValue[] _iv4=new global::Sybase.PowerBuilder.IPBValue[] {s_responsible_code, s_service_code_in, s_request_code_in, s_function_code_in};
						_stmt4 = new global::Sybase.PowerBuilder.DB.DBStatement(new global::Sybase.PowerBuilder.DB.DBStatement(_obj4,_iv4), _nm4);
						global::Sybase.PowerBuilder.IPBValue[] _o_1=new global::Sybase.PowerBuilder.IPBValue[] {s_responsible_code, s_service_code_in, s_request_code_in, s_function_code_in};
						global::Sybase.PowerBuilder.PBDataType[] _rd1=new global::Sybase.PowerBuilder.PBDataType[] {global::Sybase.PowerBuilder.PBDataType.Long};
						global::Sybase.PowerBuilder.DB.PBSQL.Select(_rt4,_stmt4,_o_1,_o_ll_occurrence_1,_rd1,c__traveller.GetCurrentApplication().sqlca);
						ll_occurrence = (global::Sybase.PowerBuilder.PBLong)_o_ll_occurrence_1[0];
						// Read indicator for the function tier, decided the same way as the
						// others.
						if((global::Sybase.PowerBuilder.PBLong)0 == ll_occurrence)
						{
							ls_help_notes.func_read_ind = new global::Sybase.PowerBuilder.PBString("N");
						}
						else
						{
							ls_help_notes.func_read_ind = new global::Sybase.PowerBuilder.PBString("Y");
						}
					}
				}
			}
			// Pos returns the 1-based position of "database" in the message, or 0 when it is
			// absent. s_return_msg is only ever set from the login result, so this looks only at
			// the login message. For example, a message containing "database error" gives a
			// non-zero position.
			i_pos = global::Sybase.PowerBuilder.PBSystemFunctions.Pos(s_return_msg, "database");
			if((global::Sybase.PowerBuilder.PBLong)0 != i_pos)
			{
				// When the login message mentions "database", PBSQL.Stop is called on the
				// application's sqlca transaction before the result is returned.
				global::Sybase.PowerBuilder.DB.PBSQL.Stop(global::Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			// The same object is returned on both paths; after a failed login only its status and
			// message are filled.
			return ls_help_notes;
		}
	}
