/*
 * Records a customer acknowledgement email for a service request as a row in sr_notify_engine. The
 * body comes from the request category's acknowledgement text, with a fixed message as fallback,
 * and the sender is the category's from address or else the responsible party's mail_id. The
 * recipient is the requester's stored address. If that address fails the pattern check and holds
 * no semicolon, the row goes to the responsible party with a note added to the body. A successful
 * insert is committed and a timer entry is written; a failed one shows an error and is rolled
 * back.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;

public partial class c__oblelix : PBNonVisualObject
{
	
	/// <summary>
	/// Returns false only when no sender address can be found, and in that case no row is inserted.
	/// Every other path returns true, including a failed insert.
	/// </summary>
	[PBFunctionAttribute("of_email_customer")]
	virtual public PBBoolean of_email_customer (PBLong a_name_id, PBLong a_request_id, PBString a_resp_code)
	{
		PBLong ll_notify_id = new PBLong();
		PBLong ld_email_to = new PBLong();
		PBLong ld_name_id = new PBLong();
		PBLong li_pos = new PBLong();
		PBLong ll_rc = new PBLong();
		PBString ls_acktext = new PBString();
		PBString ls_emailbody = new PBString();
		PBString ls_emailsubj = new PBString();
		PBString ls_from_email = new PBString();
		PBString ls_match = new PBString();
		PBString ls_new_email_adrs = new PBString();
		PBString ls_responsible = new PBString();
		PBString ls_resp_mail_id = new PBString();
		PBString ls_sqlstatement = new PBString();
		PBString ls_wrk_to_email = new PBString();
		PBBoolean lb_email_valid = new PBBoolean();
		PBBoolean lb_notify = new PBBoolean();
		PBDateTime ldt_begintime = new PBDateTime();
		PBDateTime ldt_endtime = new PBDateTime();
		c__u_rs_nvo_dwsrv_output luo_get_bookmark = null;
		IPBValue[] lv_output;
		
		lb_notify = new PBBoolean(true);
		ls_sqlstatement = new PBString("");
		ls_wrk_to_email = new PBString("");
		ld_name_id = a_name_id;
		
		// The helper object is used only to fill bookmarks in the category's acknowledgement text.
		luo_get_bookmark = (c__u_rs_nvo_dwsrv_output) CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));
		System.IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		
		lv_output = new IPBValue[]{ls_responsible};
		DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select category_txt     from sr_web_input    where request_id = ", " "}, new IPBValue[]{a_request_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{a_request_id}, lv_output, new PBDataType[]{PBCommon.Char}, c__traveller.GetCurrentApplication().sqlca);
		ls_responsible = (PBString) lv_output[0];
		ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		// A nonzero SQLCode, which includes a request with no matching row, or a null or empty
		// category leads to the generic acknowledgement. The sender then stays unset, so the
		// responsible party's address is used below.
		if ((bool) (ll_rc != new PBLong(0)
		 | (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) ls_responsible) | ls_responsible == new PBString(""))))
		{
			ls_acktext = new PBString("Your Request has been submitted and will be reviewed shortly. \r\nThank you.");
		}
		else
		{
			// Both sides are upper-cased, so a category stored as "Roads" still matches a lookup
			// value of "ROADS".
			ls_match = Sybase.PowerBuilder.PBSystemFunctions.Upper(ls_responsible);
			lv_output = new IPBValue[]{ls_acktext, ls_from_email};
			DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select acknowledge_text,from_email_addr     from sr_look_category    where Upper (category_txt)= ", " "}, new IPBValue[]{ls_match}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false)}), new IPBValue[]{ls_match}, lv_output, new PBDataType[]{PBCommon.Char, PBCommon.Char}, c__traveller.GetCurrentApplication().sqlca);
			ls_acktext = (PBString) lv_output[0];
			ls_from_email = (PBString) lv_output[1];
			ll_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) ls_acktext) | ls_acktext == new PBString("")))
			{
				ls_acktext = new PBString("Your Request has been submitted and will be reviewed shortly. \r\nThank you.");
			}
			else
			{
				// The bookmarks are resolved against this request. An empty result falls back to a
				// slightly different fixed message.
				ls_acktext = luo_get_bookmark.of_get_notify_bookmarks(a_request_id, new PBLong(0), ls_acktext, new PBLong(0));
				if ((bool) (ls_acktext == new PBString("")))
				{
					ls_acktext = new PBString("Your Request submitted and will be reviewed shortly. \r\nThank you.");
				}
			}
		}
		
		// For request 1234 the subject is "Service Request: 1234".
		ls_emailsubj = new PBString("Service Request: ") + (Sybase.PowerBuilder.PBSystemFunctions.String((PBAny) a_request_id));
		ls_new_email_adrs = ls_from_email;
		ls_new_email_adrs = c__f_global_replace.f_global_replace(ls_new_email_adrs, new PBString(" "), new PBString(""));
		if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) ls_new_email_adrs) | ls_new_email_adrs == new PBString("")))
		{
			lv_output = new IPBValue[]{ls_new_email_adrs};
			DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select mail_id     from sr_responsible    where responsible_code = ", " "}, new IPBValue[]{a_resp_code}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{a_resp_code}, lv_output, new PBDataType[]{PBCommon.Char}, c__traveller.GetCurrentApplication().sqlca);
			ls_new_email_adrs = (PBString) lv_output[0];
			// Null is turned into empty so that the next check treats a missing mail_id as no
			// sender.
			if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) ls_new_email_adrs))
			{
				ls_new_email_adrs = new PBString("");
			}
		}
		
		// A stop message blocks here, and the method returns before anything is written.
		if ((bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) ls_new_email_adrs) | ls_new_email_adrs == new PBString("")))
		{
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Need more detail"), new PBString("Need a From Email Address"), new PBIconValue(PBIcon.StopSign));
			return new PBBoolean(false);
		}
		
		lv_output = new IPBValue[]{ls_wrk_to_email};
		// The recipient is found through the request's name_id joined to sr_new_name.
		DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select email_address     from sr_new_name    join sr_requests on sr_new_name.name_id = sr_requests.name_id    where request_id = ", " "}, new IPBValue[]{a_request_id}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{a_request_id}, lv_output, new PBDataType[]{PBCommon.Char}, c__traveller.GetCurrentApplication().sqlca);
		ls_wrk_to_email = (PBString) lv_output[0];
		if ((bool) Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) ls_wrk_to_email))
		{
			ls_wrk_to_email = new PBString("");
		}
		// Spaces are stripped only from a non-empty address. A missing address stays empty, which
		// fails the pattern below.
		if (!(bool) (Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny) ls_wrk_to_email) | ls_wrk_to_email == new PBString("")))
		{
			ls_wrk_to_email = c__f_global_replace.f_global_replace(ls_wrk_to_email, new PBString(" "), new PBString(""));
		}
		
		// The hourglass pointer is set here and is not reset anywhere in this method.
		Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue(PBPointer.HourGlass));
		ls_match = ls_wrk_to_email;
		lb_email_valid = Sybase.PowerBuilder.PBSystemFunctions.Match(ls_match, new PBString("^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z][a-zA-Z][a-zA-Z]*[a-zA-Z]*$"));
		
		if ((bool) (lb_email_valid == new PBBoolean(false)))
		{
			// An invalid address that contains ";" is treated as a list and is sent unchanged.
			// Only a single bad address is redirected.
			li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_match, new PBString(";"));
			if ((bool) (li_pos == new PBLong(0)))
			{
				// The email goes to the responsible party instead. The body begins with a notice
				// quoting the rejected address, followed by the original acknowledgement.
				lv_output = new IPBValue[]{ls_resp_mail_id};
				DB.PBSQL.Select(rtthis, new DB.DBStatement(new DB.DBStatement(new string[]{"select mail_id     from sr_responsible    where responsible_code = ", " "}, new IPBValue[]{a_resp_code}), new DB.DBOutputVarInfo[]{new DB.DBOutputVarInfo(false)}), new IPBValue[]{a_resp_code}, lv_output, new PBDataType[]{PBCommon.Char}, c__traveller.GetCurrentApplication().sqlca);
				ls_resp_mail_id = (PBString) lv_output[0];
				ls_wrk_to_email = ls_resp_mail_id;
				ls_acktext = new PBString("Customer Notifcation was not sent due to invalid email address ( ") + ls_match + new PBString(")\r\n\r\nOrignal Message:\r\n") + ls_acktext;
			}
		}
		// A new notification id is taken here. It keys both the inserted row and the timer entry.
		ll_notify_id = c__f_rs_set_othr_no.f_rs_set_othr_no();
		// The string "0" is written to event_type. The body text is written to email_body_txt.
		ls_emailbody = new PBString("0");
		ls_responsible = a_resp_code;
		// The values map to the columns in order. The sender goes to email_from, the recipient to
		// email_to, and officer_type is fixed at 'D'.
		DB.PBSQL.Insert(rtthis, new DB.DBStatement(new string[]{"insert into sr_notify_engine (notify_id,request_id,action_id,name_id,event_type,event_officer,email_to,email_from,email_subject,email_body_txt,officer_type)   values (", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",'D')"}, new IPBValue[]{ll_notify_id, a_request_id, ld_email_to, ld_name_id, ls_emailbody, ls_responsible, ls_wrk_to_email, ls_new_email_adrs, ls_emailsubj, ls_acktext}), new IPBValue[]{ll_notify_id, a_request_id, ld_email_to, ld_name_id, ls_emailbody, ls_responsible, ls_wrk_to_email, ls_new_email_adrs, ls_emailsubj, ls_acktext}, c__traveller.GetCurrentApplication().sqlca);
		
		// The commit and the timer entry happen only after the insert has succeeded.
		if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
		{
			DB.PBSQL.Commit(rtthis, c__traveller.GetCurrentApplication().sqlca);
			// The timer entry runs from midnight today to the current time, under type "8".
			ldt_begintime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Time(new PBString("00:00:00")));
			ldt_endtime = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
			c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_begintime, ldt_endtime, ll_notify_id, new PBLong(0), new PBString("8"), new PBString(""));
		}
		else
		{
			// The message includes the database error text, and the rollback follows once the box
			// is dismissed.
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("Customer Notification Error"), new PBString("Unable to send customer notification email - Database error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.StopSign));
			DB.PBSQL.Rollback(rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		// True is returned here whether the insert succeeded or failed.
		return new PBBoolean(true);
	}
	
	//##############################################################################
	//##  Events
	//##############################################################################
	
	[PBEventAttribute("create")]
	public override void create ()
	{
		// The constructor event fires only after the base object has been created.
		base.create();
		this.TriggerEvent(new PBString("constructor"));
	}
	
	[PBEventAttribute("destroy")]
	public override void destroy ()
	{
		// The destructor event fires before the base object is torn down.
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}
}
