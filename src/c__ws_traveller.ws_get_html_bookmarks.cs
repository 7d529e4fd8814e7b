/*
 * Serves a web call that checks a user's login and returns an HTML template with five bookmarks
 * filled in. f_check_login decides whether to go on, and a failed login returns its status and
 * message unchanged. The template is read as a blob from sr_notify_cust by fixed service, request
 * and function codes, then turned into an ANSI string. f_bm_get_fill_bms is called in pairs: first
 * in mode "G" to locate a bookmark, then in mode "F" to write a value there. Each pair works on
 * the HTML that the previous pair produced.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Checks the login, then fills a fixed template's bookmarks with fixed values and returns the
	/// filled HTML in ws_message; the session is stopped at the end unless the login message
	/// mentions "database".
	/// </summary>
	[PBFunctionAttribute("ws_get_html_bookmarks", PBModifier.None, PBFunctionType.Function)]
	public virtual c__ws_result ws_get_html_bookmarks(PBString user_id, PBString password)
	{
		// st_fill is the one request record reused for every f_bm_get_fill_bms call, and st_get
		// receives a clone of each reply.
		c__st_bm_gf_bms st_get = (c__st_bm_gf_bms)PBSession.GetCurrentSession().CreateInstance(typeof(c__st_bm_gf_bms));
		c__st_bm_gf_bms st_fill = (c__st_bm_gf_bms)PBSession.GetCurrentSession().CreateInstance(typeof(c__st_bm_gf_bms));
		c__ws_result lst_result = (c__ws_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__ws_result));

		c__login_result lst_login  = (c__login_result)PBSession.GetCurrentSession().CreateInstance(typeof(c__login_result));

		PBLong li_status;
		PBLong li_position = default(PBLong);
		PBString ls_msg = default(PBString);
		PBBoolean lb_validated = default(PBBoolean);
		PBString ls_html = default(PBString);
		PBBlob lb_blob = default(PBBlob);

		lst_login  = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

		lb_validated = lst_login.validated;
		li_status = lst_login.ws_status;
		// The login message is kept even after a successful login, because the check at the end
		// searches it.
		ls_msg = lst_login.ws_message;

		// On a failed login no SQL runs, and the call to Stop at the end is skipped as well.
		if (lb_validated == false)
		{
			lst_result.ws_status = li_status;
			lst_result.ws_message = ls_msg;
			return lst_result;
		}

		// SelectBlob writes its single output into this array, so lb_blob is read back from slot 0
		// afterwards.
		IPBValue[] lv_blob_values = new IPBValue[] {lb_blob};

		DBStatement stmt_2 = new DBStatement
		(
			new string[] {"selectblob oi_template     from sr_notify_cust    where service_code = '1000'    and request_code = '1005'    and function_code = '1001' "},
			null
		);
		PBSQL.SelectBlob
		(
			Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement
			(
				stmt_2,
				new DBOutputVarInfo[] {new DBOutputVarInfo(false)}
			),
			null,
			lv_blob_values,
			c__traveller.GetCurrentApplication().sqlca
		);

		lb_blob = (PBBlob)lv_blob_values[0];

		ls_html = PBSystemFunctions.String(lb_blob, new PBEncodingValue((byte)PBEncoding.ANSI));

		// A null or empty template skips all filling, so ws_message is left unset in the result.
		if (((!PBSystemFunctions.IsNull(ls_html) & (ls_html != "")) != false))
		{

			// From a "G" reply only s_position is used, as the place of the named bookmark in the
			// current ls_html.
			st_fill.s_mode = "G";
			st_fill.s_data = "request_id";
			st_fill.s_html = ls_html;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			li_position = st_get.s_position;

			// The "F" reply's s_name becomes the new HTML, so each bookmark is located again
			// before it is filled.
			st_fill.s_mode = "F";
			st_fill.s_data = "123456";
			st_fill.s_html = ls_html;
			st_fill.s_position = li_position;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			ls_html = st_get.s_name;

			st_fill.s_mode = "G";
			st_fill.s_data = "cl_name";
			st_fill.s_html = ls_html;
			st_fill.s_position = li_position;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			li_position = st_get.s_position;

			st_fill.s_mode = "F";
			st_fill.s_data = "Maria Sample";
			st_fill.s_html = ls_html;
			st_fill.s_position = li_position;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			ls_html = st_get.s_name;

			// s_position still holds the previous value here, but it is replaced by this lookup's
			// reply before the next fill.
			st_fill.s_mode = "G";
			st_fill.s_data = "service_name";
			st_fill.s_html = ls_html;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			li_position = st_get.s_position;

			st_fill.s_mode = "F";
			st_fill.s_data = "Administration";
			st_fill.s_html = ls_html;
			st_fill.s_position = li_position;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			ls_html = st_get.s_name;

			st_fill.s_mode = "G";
			st_fill.s_data = "request_name";
			st_fill.s_html = ls_html;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			li_position = st_get.s_position;

			st_fill.s_mode = "F";
			st_fill.s_data = "Customer Service";
			st_fill.s_html = ls_html;
			st_fill.s_position = li_position;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			ls_html = st_get.s_name;

			st_fill.s_mode = "G";
			st_fill.s_data = "function_name";
			st_fill.s_html = ls_html;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			li_position = st_get.s_position;

			st_fill.s_mode = "F";
			st_fill.s_data = "New Resident Kit";
			st_fill.s_html = ls_html;
			st_fill.s_position = li_position;

			st_get = PBSystemFunctions.PBClone(c__f_bm_get_fill_bms.f_bm_get_fill_bms(st_fill));

			ls_html = st_get.s_name;

			// On this path only ws_message is set, to the HTML after the fifth fill.
			lst_result.ws_message = ls_html;
		}

		// Pos returns 0 when "database" is absent, so Stop runs; a message containing it gives its
		// 1-based position, so Stop is skipped.
		li_position = PBSystemFunctions.Pos(ls_msg, "database");

		if ((li_position == 0))
		{
			// Stop is called on the application's shared sqlca transaction.
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

		}

		return lst_result;
	}
}
