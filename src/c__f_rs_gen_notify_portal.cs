/*
 * Queues a customer email for a portal user by inserting one row into sr_notify_engine. The mode,
 * compared in upper case, picks both the subject line and which template column of sr_notify_cust
 * is read as a blob. The recipient comes from sr_portal_user by portal_id, and the sender comes
 * from an INI value. A u_rs_nvo_dwsrv_output instance turns the template blob into body text using
 * the request and name ids. Only a successful insert is committed, writes a timer entry and marks
 * the returned structure as sent; every other path returns the structure untouched.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[PBGroup("f_rs_gen_notify_portal", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_rs_gen_notify_portal : PBFunction_Object
{
	[PBFunction("f_rs_gen_notify_portal", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static c__st_rs_gen_notify_ret f_rs_gen_notify_portal(PBString portal_id, PBLong name_id, PBString mode, PBLong request_id, PBLong action_id)
	{
		PBLong ll_notify_id = new PBLong();
		PBString ls_subject = new PBString();
		PBString ls_email_from = new PBString();
		PBString ls_email_to = new PBString();
		PBString ls_template_text = new PBString();
		PBString ls_body = new PBString();
		PBString ls_event_type = new PBString();
		PBString ls_event_officer = new PBString();
		PBString ls_officer_type = new PBString();
		PBBoolean lb_sent = new PBBoolean();
		PBBlob lblb_template = new PBBlob();
		PBDateTime ldt_start = new PBDateTime();
		PBDateTime ldt_end = new PBDateTime();
		c__st_rs_gen_notify_ret lstr_ret = (c__st_rs_gen_notify_ret)(((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret)));
		c__u_rs_nvo_dwsrv_output lnv_output = null;
		// Upper makes the match case-insensitive, so "reset" and "Reset" both take the RESET
		// branch; a mode matching none of the three leaves ls_subject at its initial value.
		if ((bool)((PBSystemFunctions.Upper(mode) == new PBString("REGISTER"))))
			{
				ls_subject = new PBString("Confirm your MyMerit Account");
			}
		else if ((bool)((PBSystemFunctions.Upper(mode) == new PBString("RESET"))))
			{
				ls_subject = new PBString("Reset your MyMerit password");
			}
		else if ((bool)((PBSystemFunctions.Upper(mode) == new PBString("COMMENT"))))
			{
				ls_subject = new PBString("Comment has been Received");
			}
		// The sender address is read from the Application section, key NotifyCustomerFromEmail,
		// with an empty string as the third argument.
		ls_email_from = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
		IPBValue[] lv_email_out = {ls_email_to};
		nint ll_select_handle=PBSession.CurrentSession.rtthis;
				// The statement is split into fragments, and each bound argument is placed between
				// two of them, so portal_id follows "portal_id = ".
				string[] ls_email_sql={"select email_address     from sr_portal_user    where portal_id = "," "};
		IPBValue[] lv_email_args = {portal_id};
		DBStatement lst_email = new DBStatement(ls_email_sql,lv_email_args);
		DBOutputVarInfo[] lv_email_info = {new DBOutputVarInfo(false)};
		DBStatement lst_email_select = new DBStatement(lst_email,lv_email_info);
		// The selected value is written into the lv_email_out slot, not into ls_email_to, which is
		// why the next line reads it back out of the array.
		PBSQL.Select(ll_select_handle,lst_email_select,new IPBValue[] {portal_id},lv_email_out,new PBDataType[] {PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
		ls_email_to = (PBString)(lv_email_out[0])

		;
		// With no address (null or empty), no template is read and nothing is inserted, so the
		// caller gets back an unsent result.
		if ((!(bool)((PBSystemFunctions.IsNull(ls_email_to) | (ls_email_to == new PBString(""))))))
			{
				lnv_output = ((c__u_rs_nvo_dwsrv_output)PBSession.GetCurrentSession().CreateInstance(typeof(c__u_rs_nvo_dwsrv_output)));
				// RESET reads oc_template and COMMENT reads wf_template; every other mode,
				// REGISTER included, reads oi_template. All three queries select the same row and
				// differ only in the column.
				if ((bool)((PBSystemFunctions.Upper(mode) == new PBString("RESET"))))
					{
						IPBValue[] lv_oc_out = {lblb_template};
						nint ll_oc_handle=PBSession.CurrentSession.rtthis;
										string[] ls_oc_sql={"selectblob oc_template     from sr_notify_cust    where service_code = '0000602209'    and request_code = '614476'    and function_code = '0000623344' "};
						DBStatement lst_oc = new DBStatement(ls_oc_sql,null);
						DBOutputVarInfo[] lv_oc_info = {new DBOutputVarInfo(false)};
						PBSQL.SelectBlob(ll_oc_handle,new DBStatement(lst_oc,lv_oc_info),null,lv_oc_out,c__traveller.GetCurrentApplication().sqlca);
						lblb_template = (PBBlob)(lv_oc_out[0])

						;
					}
				else if ((bool)((PBSystemFunctions.Upper(mode) == new PBString("COMMENT"))))
					{
						IPBValue[] lv_wf_out = {lblb_template};
						nint ll_wf_handle=PBSession.CurrentSession.rtthis;
										string[] ls_wf_sql={"selectblob wf_template     from sr_notify_cust    where service_code = '0000602209'    and request_code = '614476'    and function_code = '0000623344' "};
						DBStatement lst_wf = new DBStatement(ls_wf_sql,null);
						DBOutputVarInfo[] lv_wf_info = {new DBOutputVarInfo(false)};
						PBSQL.SelectBlob(ll_wf_handle,new DBStatement(lst_wf,lv_wf_info),null,lv_wf_out,c__traveller.GetCurrentApplication().sqlca);
						lblb_template = (PBBlob)(lv_wf_out[0])

						;
					}
				else
					{
						IPBValue[] lv_oi_out = {lblb_template};
						nint ll_oi_handle=PBSession.CurrentSession.rtthis;
										string[] ls_oi_sql={"selectblob oi_template     from sr_notify_cust    where service_code = '0000602209'    and request_code = '614476'    and function_code = '0000623344' "};
						DBStatement lst_oi = new DBStatement(ls_oi_sql,null);
						DBOutputVarInfo[] lv_oi_info = {new DBOutputVarInfo(false)};
						PBSQL.SelectBlob(ll_oi_handle,new DBStatement(lst_oi,lv_oi_info),null,lv_oi_out,c__traveller.GetCurrentApplication().sqlca);
						lblb_template = (PBBlob)(lv_oi_out[0])

						;
					}
				// A null template leaves ls_body empty, and the check below then skips the insert.
				if ((bool)(!PBSystemFunctions.IsNull(lblb_template)))
					{
						ls_template_text = lnv_output.of_get_notify_template(request_id, name_id, 
							lblb_template, mode);
						ls_body = ls_template_text;
					}
				if ((bool)((ls_body != new PBString(""))))
					{
						// The same id is used for the sr_notify_engine row and for the timer entry
						// written after the commit.
						ll_notify_id = c__f_set_othr_no.f_set_othr_no();
						ls_event_type = new PBString("R");
						ls_event_officer = new PBString("PORTAL");
						ls_officer_type = new PBString("D");
						nint ll_insert_handle=PBSession.CurrentSession.rtthis;
								// Eleven values are bound between the twelve fragments, and the
								// values array must keep column order. email_attach, officer_code
								// and link_to get '' and comment_id gets 0 as literals, so
								// officer_type takes the eleventh value.
								string[] ls_insert_sql={"insert into sr_notify_engine (notify_id,request_id,action_id,name_id,event_type,event_officer,email_to,email_from,email_subject,email_body_txt,email_attach,officer_type,officer_code,link_to,comment_id)   values (", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",'',", ",'','',0)"};
						DBStatement lst_insert = new DBStatement(ls_insert_sql,new IPBValue[] {ll_notify_id, request_id, action_id, name_id, ls_event_type, ls_event_officer, ls_email_to, ls_email_from, ls_subject, ls_body, ls_officer_type});
						PBSQL.Insert(ll_insert_handle,lst_insert,new IPBValue[] {ll_notify_id, request_id, action_id, name_id, ls_event_type, ls_event_officer, ls_email_to, ls_email_from, ls_subject, ls_body, ls_officer_type},c__traveller.GetCurrentApplication().sqlca);
						// For any nonzero SQLCode, nothing is committed here and s_email_sent is
						// not set.
						if ((bool)((c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
								lb_sent = new PBBoolean(true);
								// The timer span runs from midnight today to the current time; at
								// 14:30 it covers 00:00 to 14:30. ldt_start goes by ref, so the
								// callee may change it.
								ldt_start = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Time(new 
									PBString("00:00:00")));
								ldt_end = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
								c__f_rs_write_timer_entry.f_rs_write_timer_entry(ref ldt_start, ldt_end, 
									ll_notify_id, new PBInt(0), new PBString("8"), new PBString("TRAVELLER"));
								lstr_ret.s_email_sent = new PBBoolean(true);
								lstr_ret.s_email_msg = new PBString("EMAIL notification sent to the customer");
							}
					}
			}
		return lstr_ret;
	}

	public c__f_rs_gen_notify_portal()
	{
		return;
	}

}
