using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Unicode twin of c__hsg_totals_ansi, the element type of the arrays of c__homescrn_graph_unicode.
/// Counts are PBLong values narrowed to int; the y-axis date goes between PBDateTime and DateTime.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__hsg_totals_unicode
{
	public int act_rcvd_cnt;
	public int act_due_cnt;
	public int act_comp_cnt;
	public int req_rcvd_cnt;
	public int req_due_cnt;
	public int req_comp_cnt;
	public DateTime yaxis_date;

	public static implicit operator c__hsg_totals_unicode(c__hsg_totals other)
	{
		c__hsg_totals_unicode ls_new = new c__hsg_totals_unicode();
		ls_new.act_rcvd_cnt = (int) other.act_rcvd_cnt;
		ls_new.act_due_cnt = (int) other.act_due_cnt;
		ls_new.act_comp_cnt = (int) other.act_comp_cnt;
		ls_new.req_rcvd_cnt = (int) other.req_rcvd_cnt;
		ls_new.req_due_cnt = (int) other.req_due_cnt;
		ls_new.req_comp_cnt = (int) other.req_comp_cnt;
		ls_new.yaxis_date = (DateTime) other.yaxis_date;
		return ls_new;
	}

	public static implicit operator c__hsg_totals(c__hsg_totals_unicode other)
	{
		c__hsg_totals ls_new = new c__hsg_totals();
		ls_new.act_rcvd_cnt = (PBLong) other.act_rcvd_cnt;
		ls_new.act_due_cnt = (PBLong) other.act_due_cnt;
		ls_new.act_comp_cnt = (PBLong) other.act_comp_cnt;
		ls_new.req_rcvd_cnt = (PBLong) other.req_rcvd_cnt;
		ls_new.req_due_cnt = (PBLong) other.req_due_cnt;
		ls_new.req_comp_cnt = (PBLong) other.req_comp_cnt;
		ls_new.yaxis_date = (PBDateTime) other.yaxis_date;
		return ls_new;
	}
}
