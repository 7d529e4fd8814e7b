[Sybase.PowerBuilder.PBGroupAttribute("ws_merit_request", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl")]
public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
{

	#region methods

 	/// <summary>
 	/// Checks the caller's login, then fills in who entered the request, its centre and how it was
 	/// received from the database, and creates one request per entry of the parallel service,
 	/// request and function code arrays through c__oblelix.createrequest. The login check comes
 	/// first: on failure its status and message are returned and none of the request steps run.
 	/// Otherwise the result of the last loop pass is returned, or the freshly created, unfilled
 	/// result when service_code is empty. The three arrays are read by the same 1-based index, so
 	/// request_code and function_code need at least as many entries as service_code.
 	/// </summary>
 	[Sybase.PowerBuilder.PBFunctionAttribute("ws_create_other_stats", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
 	public virtual c__request_creation ws_create_other_stats(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, c__request_input req_input, [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))] Sybase.PowerBuilder.PBUnboundedStringArray service_code, [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))] Sybase.PowerBuilder.PBUnboundedStringArray request_code, [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString))] Sybase.PowerBuilder.PBUnboundedStringArray function_code)
	{
		 Sybase.PowerBuilder.PBLong l_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		 Sybase.PowerBuilder.PBLong l_index = Sybase.PowerBuilder.PBLong.DefaultValue;
		 Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		 Sybase.PowerBuilder.PBLong ll_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		 Sybase.PowerBuilder.PBString ls_staff_code = Sybase.PowerBuilder.PBString.DefaultValue;
		 Sybase.PowerBuilder.PBString ls_centre = Sybase.PowerBuilder.PBString.DefaultValue;
		 Sybase.PowerBuilder.PBString ls_received = Sybase.PowerBuilder.PBString.DefaultValue;
		 Sybase.PowerBuilder.PBString l_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		 Sybase.PowerBuilder.PBString l_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		 Sybase.PowerBuilder.PBString l_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		 Sybase.PowerBuilder.PBString ls_message = Sybase.PowerBuilder.PBString.DefaultValue;
		 Sybase.PowerBuilder.PBBoolean logged_in = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		 Sybase.PowerBuilder.PBBoolean lb_sms_sent = new Sybase.PowerBuilder.PBBoolean(false);
		 Sybase.PowerBuilder.PBBoolean lb_email_sent = new Sybase.PowerBuilder.PBBoolean(false);
		 Sybase.PowerBuilder.PBString l_sms_message = new Sybase.PowerBuilder.PBString("");
		 Sybase.PowerBuilder.PBString l_email_message = new Sybase.PowerBuilder.PBString("");
		 c__login_result l_str_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		 c__request_creation l_str_creation = (c__request_creation)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_creation));
		 c__oblelix lnv_request = null;
		 Sybase.PowerBuilder.DB.DBCursor Cur_1 = null;
		// The login result is copied, and only its validated flag, status and message are used
		// afterwards; the message is checked again near the end to decide on disconnecting.
		l_str_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		logged_in = l_str_login_result.validated;
		l_cnt = l_str_login_result.ws_status;
		ls_message = l_str_login_result.ws_message;
		if (logged_in == new Sybase.PowerBuilder.PBBoolean(false))
		{
			// A failed login passes the login check's own status and message straight back to the
			// caller.
			l_str_creation.ws_status = l_cnt;
			l_str_creation.ws_message = ls_message;
		}
		else
		{
			lnv_request = (c__oblelix)this.CreateInstance(typeof(c__oblelix));
			// The lookup runs only when the caller left input_by empty, so a value the caller
			// supplied is kept as is.
			if (req_input.input_by == new Sybase.PowerBuilder.PBString(""))
			{
				{
					Sybase.PowerBuilder.IPBValue[] libvarout = new Sybase.PowerBuilder.IPBValue[1];
					libvarout[0] = ls_staff_code;
					// The SQL text is split around its one input variable, which user_id fills
					// between the two fragments, and both sides are upper-cased so the match
					// ignores case.
					string[] libvarname =  { "select responsible_code " + "    from sr_responsible " + "   WHERE Upper (user_id)= Upper (" , ")" };
					Sybase.PowerBuilder.IPBValue[] libvarin = new Sybase.PowerBuilder.IPBValue[1];
					libvarin[0] = user_id;
					Sybase.PowerBuilder.DB.DBStatement sqlposselect = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(libvarname,libvarin), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
					libvarin = new Sybase.PowerBuilder.IPBValue[1];
					libvarin[0] = user_id;
					Sybase.PowerBuilder.PBDataType[]  select_ref_01 = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String};
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,sqlposselect, libvarin, libvarout, select_ref_01, c__traveller.GetCurrentApplication().sqlca);
			ls_staff_code = (Sybase.PowerBuilder.PBString)libvarout[0];
				}
				// The fetched responsible_code becomes the input_by value for every request
				// created below.
				req_input.input_by = ls_staff_code;
			}
			// The cursor reads the user's default centre and received codes; only one fetch is
			// made, so any rows after the first are ignored.
			Cur_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string [] {"select centre_code,received_code from sr_user_options where user_id = " ," ",}, new Sybase.PowerBuilder.IPBValue[] { user_id}, c__traveller.GetCurrentApplication().sqlca);
			if (Cur_1 == null)
			{
				Cur_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string [] {"select centre_code,received_code from sr_user_options where user_id = " ," ",}, new Sybase.PowerBuilder.IPBValue[] { user_id}, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,Cur_1);
			{
				Sybase.PowerBuilder.IPBValue[] libvarout = new Sybase.PowerBuilder.IPBValue[2];
				libvarout[0] = ls_centre;
				libvarout[1] = ls_received;
				Sybase.PowerBuilder.PBDataType[]  fetch_ref_01 = new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String};
		Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,Cur_1,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),fetch_ref_01,libvarout);
		ls_centre = (Sybase.PowerBuilder.PBString)libvarout[0];
		ls_received = (Sybase.PowerBuilder.PBString)libvarout[1];
			}
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,Cur_1);
			// A null or empty centre leaves the caller's own req_input.centre in place;
			// how_received below follows the same rule.
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_centre) || ls_centre == new Sybase.PowerBuilder.PBString("")))
			{
				req_input.centre = ls_centre;
			}
			if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_received) || ls_received == new Sybase.PowerBuilder.PBString("")))
			{
				req_input.how_received = ls_received;
			}
			// With no service codes (upper bound 0) no request is created and the sms and email
			// fields below come from the unfilled result.
			if ((Sybase.PowerBuilder.PBSystemFunctions.UpperBound(service_code) > new Sybase.PowerBuilder.PBInt(0)))
			{
				// count_only is set to "Y" once and stays set for every request created in the
				// loop.
				req_input.count_only = new Sybase.PowerBuilder.PBString("Y");
				l_index = new Sybase.PowerBuilder.PBInt(1);
				// The exit test sits at the bottom, which is sound only because the guard above
				// ensures at least one entry.
				while (true)
				{
					l_service_code = (Sybase.PowerBuilder.PBString)service_code[l_index];
					l_request_code = (Sybase.PowerBuilder.PBString)request_code[l_index];
					l_function_code = (Sybase.PowerBuilder.PBString)function_code[l_index];

					request_id = req_input.request_id;
					// From the second pass on, a positive request_id is cleared, so only the first
					// request can carry the caller's id; if the caller passes 57 with three
					// service codes and req_input still holds 57 on later passes, pass 1 uses 57
					// and passes 2 and 3 use 0.
					if ((l_index > new Sybase.PowerBuilder.PBInt(1) && request_id > new Sybase.PowerBuilder.PBInt(0)))
					{
						req_input.request_id = new Sybase.PowerBuilder.PBInt(0);
					}
					req_input.service_type = l_service_code;
					req_input.request_type = l_request_code;
					req_input.function_type = l_function_code;
					// Each pass overwrites l_str_creation, so the caller sees only the last
					// request's outcome.
					l_str_creation = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lnv_request.createrequest(req_input));
					l_index = l_index + (new Sybase.PowerBuilder.PBInt(1));
					if (!(l_index <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(service_code)))
						break;
				}
			}
			// The sms and email flags and messages are read out and written back to the same
			// fields, leaving them unchanged.
			lb_sms_sent = l_str_creation.sms_sent;
			lb_email_sent = l_str_creation.email_sent;
			l_sms_message = l_str_creation.sms_message;
			l_email_message = l_str_creation.email_message;
			l_str_creation.sms_sent = lb_sms_sent;
			l_str_creation.sms_message = l_sms_message;
			l_str_creation.email_sent = lb_email_sent;
			l_str_creation.email_message = l_email_message;
			// Pos returns 0 when the login message does not contain "database"; only then is the
			// shared transaction disconnected, so a message mentioning the database skips the
			// disconnect.
			ll_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_message, new Sybase.PowerBuilder.PBString("database"));
			if ((ll_pos == new Sybase.PowerBuilder.PBInt(0)))
			{
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
			}
		}
		return l_str_creation;
	}

	#endregion
}
