/*
 * Holds the same home-screen graph data as a packed struct, with strings marshaled as UTF-16 wide
 * characters for unmanaged calls. Its two implicit operators move data to and from
 * c__homescrn_graph, casting PBString and PBLong to string and int and back. The day-of-month and
 * hour-of-day totals pass between 1-based PowerBuilder arrays and 0-based managed arrays, one
 * entry at a time, through c__hsg_totals and its Unicode struct.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// CharSet.Unicode makes the string fields marshal as wide characters. Pack=1 together with
/// sequential order fixes each field's native offset to the order declared here.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__homescrn_graph_unicode
{
	public string ws_message;
	public int ws_status;
	/// <summary>
	/// Both totals arrays are stored inline at fixed sizes of 31 and 24 entries. The conversion
	/// loops and array bounds below depend on these sizes.
	/// </summary>
	[MarshalAs (UnmanagedType.ByValArray, SizeConst=31)]
	public c__hsg_totals_unicode[] tot_dayofmonth;
	[MarshalAs (UnmanagedType.ByValArray, SizeConst=24)]
	public c__hsg_totals_unicode[] tot_hrofday;
	public string graph_title;
	public string date_used;
	public int over_my;
	public int over_all;
	public int today_my;
	public int today_all;
	public int tmrw_my;
	public int tmrw_all;
	public int twofive_my;
	public int twofive_all;
	public int sixplus_my;
	public int sixplus_all;

	public static implicit operator c__homescrn_graph_unicode(c__homescrn_graph other)
	{
		c__homescrn_graph_unicode ls_new;
		int li_idx;

		ls_new = new c__homescrn_graph_unicode();

		ls_new.ws_message = (string) other.ws_message;
		ls_new.ws_status = (int) other.ws_status;
		ls_new.tot_dayofmonth = new c__hsg_totals_unicode[other.tot_dayofmonth.GetArray().LongLength];
		// Reads PB indexes 1 to 31 into managed slots 0 to 30. The count is fixed at 31 and not
		// taken from the allocated length.
		for (li_idx = 0; li_idx < 31; li_idx += 1)
		{
			ls_new.tot_dayofmonth[li_idx] = (c__hsg_totals_unicode) (c__hsg_totals) ((PBArray)other.tot_dayofmonth)[li_idx + 1];
		}
		ls_new.tot_hrofday = new c__hsg_totals_unicode[other.tot_hrofday.GetArray().LongLength];
		for (li_idx = 0; li_idx < 24; li_idx += 1)
		{
			ls_new.tot_hrofday[li_idx] = (c__hsg_totals_unicode) (c__hsg_totals) ((PBArray)other.tot_hrofday)[li_idx + 1];
		}
		ls_new.graph_title = (string) other.graph_title;
		ls_new.date_used = (string) other.date_used;
		ls_new.over_my = (int) other.over_my;
		ls_new.over_all = (int) other.over_all;
		ls_new.today_my = (int) other.today_my;
		ls_new.today_all = (int) other.today_all;
		ls_new.tmrw_my = (int) other.tmrw_my;
		ls_new.tmrw_all = (int) other.tmrw_all;
		ls_new.twofive_my = (int) other.twofive_my;
		ls_new.twofive_all = (int) other.twofive_all;
		ls_new.sixplus_my = (int) other.sixplus_my;
		ls_new.sixplus_all = (int) other.sixplus_all;

		return ls_new;
	}

	public static implicit operator c__homescrn_graph(c__homescrn_graph_unicode other)
	{
		c__homescrn_graph ls_new;
		int li_bound;
		int li_idx;
		int[] numArray1 = new int[] { 1, 31 };
		// Bounds arrays {1, 24} give the returned hour-of-day array the indexes 1 to 24, so later
		// PowerBuilder-side code can index it from 1.
		int[] numArray2 = new int[] { 1, 24 };

		ls_new = new c__homescrn_graph();

		ls_new.ws_message = (PBString) other.ws_message;
		ls_new.ws_status = (PBLong) other.ws_status;
		ls_new.tot_dayofmonth = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(numArray1));
		li_bound = Math.Min(31, other.tot_dayofmonth.GetUpperBound(0) - other.tot_dayofmonth.GetLowerBound(0) + 1);
		for (li_idx = 0; li_idx < li_bound; li_idx += 1)
		{
			((PBArray)ls_new.tot_dayofmonth)[li_idx + 1] = (c__hsg_totals) other.tot_dayofmonth[li_idx];
		}
		ls_new.tot_hrofday = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(numArray2));
		// Limits the copy to the shorter of 24 and the managed array's length. A full 24-entry
		// array copies slots 0 to 23 into PB indexes 1 to 24.
		li_bound = Math.Min(24, other.tot_hrofday.GetUpperBound(0) - other.tot_hrofday.GetLowerBound(0) + 1);
		for (li_idx = 0; li_idx < li_bound; li_idx += 1)
		{
			((PBArray)ls_new.tot_hrofday)[li_idx + 1] = (c__hsg_totals) other.tot_hrofday[li_idx];
		}
		ls_new.graph_title = (PBString) other.graph_title;
		ls_new.date_used = (PBString) other.date_used;
		ls_new.over_my = (PBLong) other.over_my;
		ls_new.over_all = (PBLong) other.over_all;
		ls_new.today_my = (PBLong) other.today_my;
		ls_new.today_all = (PBLong) other.today_all;
		ls_new.tmrw_my = (PBLong) other.tmrw_my;
		ls_new.tmrw_all = (PBLong) other.tmrw_all;
		ls_new.twofive_my = (PBLong) other.twofive_my;
		ls_new.twofive_all = (PBLong) other.twofive_all;
		ls_new.sixplus_my = (PBLong) other.sixplus_my;
		ls_new.sixplus_all = (PBLong) other.sixplus_all;

		return ls_new;
	}
}
