/*
 * Gives c__homescrn_totals a flat, byte-packed struct form with ANSI strings for passing to
 * unmanaged code. Two implicit operators copy all 25 fields field by field, casting PBLong to int
 * and PBString to string going out, and back again coming in. The struct has no arrays, so each
 * conversion is a direct one-to-one assignment.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Fields are laid out in declaration order with no padding. This order, with ws_status before
/// ws_message, sets the native offsets and matches the class's field order.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__homescrn_totals_ansi
{
	/// <summary>
	/// All counters are plain 32-bit ints here, and ws_message is the only string.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public int unfin_act_tot;
	public int overdue_act_tot;
	public int esc_act_tot;
	public int due_today_act_tot;
	public int due_1_5_act_tot;
	public int due_6_plus_act_tot;
	public int fin_act_tot;
	public int created_act_tot;
	public int amend_act_tot;
	public int overall_act_tot;
	public int unfin_req_tot;
	public int overdue_req_tot;
	public int due_today_req_tot;
	public int due_1_5_req_tot;
	public int due_6_plus_req_tot;
	public int fin_req_tot;
	public int created_req_tot;
	public int amend_req_tot;
	public int overall_req_tot;
	public int all_unalloc_req_tot;
	public int my_unalloc_req_tot;
	public int esc_req_tot;
	public int my_req_created;

	/// <summary>
	/// Builds the unmanaged form from the PowerBuilder structure. Each value is cast to its CLR
	/// type, so the struct carries no link back to the source object.
	/// </summary>
	public static implicit operator c__homescrn_totals_ansi(c__homescrn_totals other)
	{
		c__homescrn_totals_ansi ls_new;

		ls_new = new c__homescrn_totals_ansi();

		ls_new.ws_status = (int) other.ws_status;
		ls_new.ws_message = (string) other.ws_message;
		ls_new.unfin_act_tot = (int) other.unfin_act_tot;
		ls_new.overdue_act_tot = (int) other.overdue_act_tot;
		ls_new.esc_act_tot = (int) other.esc_act_tot;
		ls_new.due_today_act_tot = (int) other.due_today_act_tot;
		ls_new.due_1_5_act_tot = (int) other.due_1_5_act_tot;
		ls_new.due_6_plus_act_tot = (int) other.due_6_plus_act_tot;
		ls_new.fin_act_tot = (int) other.fin_act_tot;
		ls_new.created_act_tot = (int) other.created_act_tot;
		ls_new.amend_act_tot = (int) other.amend_act_tot;
		ls_new.overall_act_tot = (int) other.overall_act_tot;
		ls_new.unfin_req_tot = (int) other.unfin_req_tot;
		ls_new.overdue_req_tot = (int) other.overdue_req_tot;
		ls_new.due_today_req_tot = (int) other.due_today_req_tot;
		ls_new.due_1_5_req_tot = (int) other.due_1_5_req_tot;
		ls_new.due_6_plus_req_tot = (int) other.due_6_plus_req_tot;
		ls_new.fin_req_tot = (int) other.fin_req_tot;
		ls_new.created_req_tot = (int) other.created_req_tot;
		ls_new.amend_req_tot = (int) other.amend_req_tot;
		ls_new.overall_req_tot = (int) other.overall_req_tot;
		ls_new.all_unalloc_req_tot = (int) other.all_unalloc_req_tot;
		ls_new.my_unalloc_req_tot = (int) other.my_unalloc_req_tot;
		ls_new.esc_req_tot = (int) other.esc_req_tot;
		ls_new.my_req_created = (int) other.my_req_created;

		return ls_new;
	}

	/// <summary>
	/// Builds a new c__homescrn_totals and wraps each int and string back into PBLong and PBString.
	/// The returned object shares no state with this struct.
	/// </summary>
	public static implicit operator c__homescrn_totals(c__homescrn_totals_ansi other)
	{
		c__homescrn_totals ls_new;

		ls_new = new c__homescrn_totals();

		ls_new.ws_status = (PBLong) other.ws_status;
		ls_new.ws_message = (PBString) other.ws_message;
		ls_new.unfin_act_tot = (PBLong) other.unfin_act_tot;
		ls_new.overdue_act_tot = (PBLong) other.overdue_act_tot;
		ls_new.esc_act_tot = (PBLong) other.esc_act_tot;
		ls_new.due_today_act_tot = (PBLong) other.due_today_act_tot;
		ls_new.due_1_5_act_tot = (PBLong) other.due_1_5_act_tot;
		ls_new.due_6_plus_act_tot = (PBLong) other.due_6_plus_act_tot;
		ls_new.fin_act_tot = (PBLong) other.fin_act_tot;
		ls_new.created_act_tot = (PBLong) other.created_act_tot;
		ls_new.amend_act_tot = (PBLong) other.amend_act_tot;
		ls_new.overall_act_tot = (PBLong) other.overall_act_tot;
		ls_new.unfin_req_tot = (PBLong) other.unfin_req_tot;
		ls_new.overdue_req_tot = (PBLong) other.overdue_req_tot;
		ls_new.due_today_req_tot = (PBLong) other.due_today_req_tot;
		ls_new.due_1_5_req_tot = (PBLong) other.due_1_5_req_tot;
		ls_new.due_6_plus_req_tot = (PBLong) other.due_6_plus_req_tot;
		ls_new.fin_req_tot = (PBLong) other.fin_req_tot;
		ls_new.created_req_tot = (PBLong) other.created_req_tot;
		ls_new.amend_req_tot = (PBLong) other.amend_req_tot;
		ls_new.overall_req_tot = (PBLong) other.overall_req_tot;
		ls_new.all_unalloc_req_tot = (PBLong) other.all_unalloc_req_tot;
		ls_new.my_unalloc_req_tot = (PBLong) other.my_unalloc_req_tot;
		ls_new.esc_req_tot = (PBLong) other.esc_req_tot;
		ls_new.my_req_created = (PBLong) other.my_req_created;

		return ls_new;
	}

}
