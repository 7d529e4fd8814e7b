/*
 * Mirrors the home-screen graph structure as a byte-packed struct with ANSI strings that can cross
 * into unmanaged code, and converts it both ways with c__homescrn_graph. Going out, each
 * PowerBuilder value is cast to its plain CLR type, and the two 1-based totals arrays are copied
 * into 0-based managed arrays. Coming back, new arrays bounded 1 to 31 and 1 to 24 are built and
 * filled. Each totals entry passes through c__hsg_totals, so that type's conversions to and from
 * its ANSI struct do the per-entry work.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack=1 places fields in declaration order with no padding. Reordering or
/// inserting a field therefore shifts every later native offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__homescrn_graph_ansi
{
	public string ws_message;
	public int ws_status;
	/// <summary>
	/// ByValArray stores the 31 entries inline rather than behind a pointer. This size has to match
	/// the 31 used by both conversion loops and by the 1 to 31 bounds.
	/// </summary>
	[MarshalAs (UnmanagedType.ByValArray, SizeConst=31)]
	public c__hsg_totals_ansi[] tot_dayofmonth;
	[MarshalAs (UnmanagedType.ByValArray, SizeConst=24)]
	public c__hsg_totals_ansi[] tot_hrofday;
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

	public static implicit operator c__homescrn_graph_ansi(c__homescrn_graph other)
	{
		c__homescrn_graph_ansi ls_new;
		int li_idx;

		ls_new = new c__homescrn_graph_ansi();

		ls_new.ws_message = (string) other.ws_message;
		ls_new.ws_status = (int) other.ws_status;
		ls_new.tot_dayofmonth = new c__hsg_totals_ansi[other.tot_dayofmonth.GetArray().LongLength];
		// The source array is 1-based, so managed slot 0 reads PB index 1 and slot 30 reads index
		// 31. Exactly 31 entries are read, whatever length GetArray reports.
		for (li_idx = 0; li_idx < 31; li_idx += 1)
		{
			ls_new.tot_dayofmonth[li_idx] = (c__hsg_totals_ansi) (c__hsg_totals) ((PBArray)other.tot_dayofmonth)[li_idx + 1];
		}
		ls_new.tot_hrofday = new c__hsg_totals_ansi[other.tot_hrofday.GetArray().LongLength];
		for (li_idx = 0; li_idx < 24; li_idx += 1)
		{
			ls_new.tot_hrofday[li_idx] = (c__hsg_totals_ansi) (c__hsg_totals) ((PBArray)other.tot_hrofday)[li_idx + 1];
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

	public static implicit operator c__homescrn_graph(c__homescrn_graph_ansi other)
	{
		c__homescrn_graph ls_new;
		int li_bound;
		int li_idx;
		int[] numArray1 = new int[] { 1, 31 };
		int[] numArray2 = new int[] { 1, 24 };

		ls_new = new c__homescrn_graph();

		ls_new.ws_message = (PBString) other.ws_message;
		ls_new.ws_status = (PBLong) other.ws_status;
		ls_new.tot_dayofmonth = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(numArray1));
		// Copies no more entries than the source holds. For a marshaled array of 10 entries,
		// min(31, 9 - 0 + 1) = 10, so PB indexes 1 to 10 are filled and the rest stay as the new
		// bounded array made them.
		li_bound = Math.Min(31, other.tot_dayofmonth.GetUpperBound(0) - other.tot_dayofmonth.GetLowerBound(0) + 1);
		for (li_idx = 0; li_idx < li_bound; li_idx += 1)
		{
			((PBArray)ls_new.tot_dayofmonth)[li_idx + 1] = (c__hsg_totals) other.tot_dayofmonth[li_idx];
		}
		ls_new.tot_hrofday = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(numArray2));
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
