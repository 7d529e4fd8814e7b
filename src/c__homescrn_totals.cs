/*
 * Defines the home-screen totals structure as a PowerBuilder structure of one status code, one
 * message and 23 counters held as PBLong values. It can be cloned field by field. It can be
 * flattened into an unbounded any-array in declaration order and rebuilt from one, either from
 * that positional array or directly from a boxed instance. The positional reader and
 * ToUnboundedAnyArray share one fixed field order from 1 to 25, so any field change must be made
 * identically in both places and in the ANSI struct that mirrors this class.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The attribute marks the class as the structure group named homescrn_totals.
/// </summary>
[PBGroup("homescrn_totals", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__homescrn_totals : PBStructure
{
	/// <summary>
	/// Every field starts at its type's DefaultValue, so a new instance holds those defaults until
	/// each value is assigned.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong unfin_act_tot = PBLong.DefaultValue;
	public PBLong overdue_act_tot = PBLong.DefaultValue;
	public PBLong esc_act_tot = PBLong.DefaultValue;
	public PBLong due_today_act_tot = PBLong.DefaultValue;
	public PBLong due_1_5_act_tot = PBLong.DefaultValue;
	public PBLong due_6_plus_act_tot = PBLong.DefaultValue;
	public PBLong fin_act_tot = PBLong.DefaultValue;
	public PBLong created_act_tot = PBLong.DefaultValue;
	public PBLong amend_act_tot = PBLong.DefaultValue;
	public PBLong overall_act_tot = PBLong.DefaultValue;
	public PBLong unfin_req_tot = PBLong.DefaultValue;
	public PBLong overdue_req_tot = PBLong.DefaultValue;
	public PBLong due_today_req_tot = PBLong.DefaultValue;
	public PBLong due_1_5_req_tot = PBLong.DefaultValue;
	public PBLong due_6_plus_req_tot = PBLong.DefaultValue;
	public PBLong fin_req_tot = PBLong.DefaultValue;
	public PBLong created_req_tot = PBLong.DefaultValue;
	public PBLong amend_req_tot = PBLong.DefaultValue;
	public PBLong overall_req_tot = PBLong.DefaultValue;
	public PBLong all_unalloc_req_tot = PBLong.DefaultValue;
	public PBLong my_unalloc_req_tot = PBLong.DefaultValue;
	public PBLong esc_req_tot = PBLong.DefaultValue;
	public PBLong my_req_created = PBLong.DefaultValue;

	/// <summary>
	/// Clones the base structure state first, then assigns each of the 25 fields from this instance
	/// onto the copy.
	/// </summary>
	public override object Clone()
	{
		c__homescrn_totals lc_new;

		// The cast relies on base.Clone returning an object of this runtime type.
		lc_new = (c__homescrn_totals) base.Clone();

		lc_new.ws_status = ws_status;
		lc_new.ws_message = ws_message;
		lc_new.unfin_act_tot = unfin_act_tot;
		lc_new.overdue_act_tot = overdue_act_tot;
		lc_new.esc_act_tot = esc_act_tot;
		lc_new.due_today_act_tot = due_today_act_tot;
		lc_new.due_1_5_act_tot = due_1_5_act_tot;
		lc_new.due_6_plus_act_tot = due_6_plus_act_tot;
		lc_new.fin_act_tot = fin_act_tot;
		lc_new.created_act_tot = created_act_tot;
		lc_new.amend_act_tot = amend_act_tot;
		lc_new.overall_act_tot = overall_act_tot;
		lc_new.unfin_req_tot = unfin_req_tot;
		lc_new.overdue_req_tot = overdue_req_tot;
		lc_new.due_today_req_tot = due_today_req_tot;
		lc_new.due_1_5_req_tot = due_1_5_req_tot;
		lc_new.due_6_plus_req_tot = due_6_plus_req_tot;
		lc_new.fin_req_tot = fin_req_tot;
		lc_new.created_req_tot = created_req_tot;
		lc_new.amend_req_tot = amend_req_tot;
		lc_new.overall_req_tot = overall_req_tot;
		lc_new.all_unalloc_req_tot = all_unalloc_req_tot;
		lc_new.my_unalloc_req_tot = my_unalloc_req_tot;
		lc_new.esc_req_tot = esc_req_tot;
		lc_new.my_req_created = my_req_created;

		return lc_new;
	}

	/// <summary>
	/// Accepts either form of a boxed value. A PBUnboundedArray is read by position, and anything
	/// else is cast straight to this class.
	/// </summary>
	public static explicit operator c__homescrn_totals(PBAny v)
	{
		c__homescrn_totals lc_new;
		PBUnboundedArray lu_array;

		// The array form is what ToUnboundedAnyArray produces, holding the fields as PBAny values
		// in declaration order.
		if (v.Value is PBUnboundedArray)
		{
			lu_array = (PBUnboundedArray) (PBArray) v;
			lc_new = new c__homescrn_totals();

			// Positions are 1-based and follow the declaration order. Position 1 is ws_status,
			// position 2 is ws_message, and position 25 is my_req_created. Each element is cast
			// through PBAny to the field's PowerBuilder type.
			lc_new.ws_status = (PBLong) (PBAny) ((PBArray)lu_array)[1];
			lc_new.ws_message = (PBString) (PBAny) ((PBArray)lu_array)[2];
			lc_new.unfin_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[3];
			lc_new.overdue_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[4];
			lc_new.esc_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[5];
			lc_new.due_today_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[6];
			lc_new.due_1_5_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[7];
			lc_new.due_6_plus_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[8];
			lc_new.fin_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[9];
			lc_new.created_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[10];
			lc_new.amend_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[11];
			lc_new.overall_act_tot = (PBLong) (PBAny) ((PBArray)lu_array)[12];
			lc_new.unfin_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[13];
			lc_new.overdue_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[14];
			lc_new.due_today_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[15];
			lc_new.due_1_5_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[16];
			lc_new.due_6_plus_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[17];
			lc_new.fin_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[18];
			lc_new.created_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[19];
			lc_new.amend_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[20];
			lc_new.overall_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[21];
			lc_new.all_unalloc_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[22];
			lc_new.my_unalloc_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[23];
			lc_new.esc_req_tot = (PBLong) (PBAny) ((PBArray)lu_array)[24];
			lc_new.my_req_created = (PBLong) (PBAny) ((PBArray)lu_array)[25];
			return lc_new;
		}
		else
		{
			// When the value is not an array, a normal C# cast applies. It throws
			// InvalidCastException unless the boxed object is a c__homescrn_totals.
			return (c__homescrn_totals) v.Value;
		}
	}

	/// <summary>
	/// Flattens the structure into an any-array with one PBAny per field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray pbunboundedanyarray;

		pbunboundedanyarray = new PBUnboundedAnyArray();

		// The Add order here is the order the explicit PBAny operator reads positions 1 to 25.
		// Moving one line without the matching read puts values into the wrong fields.
		pbunboundedanyarray.Add(new PBAny(ws_status));
		pbunboundedanyarray.Add(new PBAny(ws_message));
		pbunboundedanyarray.Add(new PBAny(unfin_act_tot));
		pbunboundedanyarray.Add(new PBAny(overdue_act_tot));
		pbunboundedanyarray.Add(new PBAny(esc_act_tot));
		pbunboundedanyarray.Add(new PBAny(due_today_act_tot));
		pbunboundedanyarray.Add(new PBAny(due_1_5_act_tot));
		pbunboundedanyarray.Add(new PBAny(due_6_plus_act_tot));
		pbunboundedanyarray.Add(new PBAny(fin_act_tot));
		pbunboundedanyarray.Add(new PBAny(created_act_tot));
		pbunboundedanyarray.Add(new PBAny(amend_act_tot));
		pbunboundedanyarray.Add(new PBAny(overall_act_tot));
		pbunboundedanyarray.Add(new PBAny(unfin_req_tot));
		pbunboundedanyarray.Add(new PBAny(overdue_req_tot));
		pbunboundedanyarray.Add(new PBAny(due_today_req_tot));
		pbunboundedanyarray.Add(new PBAny(due_1_5_req_tot));
		pbunboundedanyarray.Add(new PBAny(due_6_plus_req_tot));
		pbunboundedanyarray.Add(new PBAny(fin_req_tot));
		pbunboundedanyarray.Add(new PBAny(created_req_tot));
		pbunboundedanyarray.Add(new PBAny(amend_req_tot));
		pbunboundedanyarray.Add(new PBAny(overall_req_tot));
		pbunboundedanyarray.Add(new PBAny(all_unalloc_req_tot));
		pbunboundedanyarray.Add(new PBAny(my_unalloc_req_tot));
		pbunboundedanyarray.Add(new PBAny(esc_req_tot));
		pbunboundedanyarray.Add(new PBAny(my_req_created));

		return pbunboundedanyarray;
	}

	public c__homescrn_totals()
	{
	}
}
