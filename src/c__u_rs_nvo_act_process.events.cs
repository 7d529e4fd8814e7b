public partial class c__u_rs_nvo_act_process : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// The attribute registers il_act_id with the PowerBuilder runtime as an instance variable of
    /// u_rs_nvo_act_process with no modifier, and the field holds PBLong.DefaultValue until
    /// something assigns it.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_act_id", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBLong il_act_id = Sybase.PowerBuilder.PBLong.DefaultValue;

    /// <summary>
    /// il_req_id is registered the same way as il_act_id and also starts at PBLong.DefaultValue.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_req_id", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBLong il_req_id = Sybase.PowerBuilder.PBLong.DefaultValue;

    /// <summary>
    /// The PBArrayAttribute bounds and the ArrayBounds(1, 7) passed to the constructor agree: seven
    /// slots indexed 1 through 7, so index 1 is the first element and 0 or 8 lie outside the
    /// bounds.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_dwork_secs", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong), 1, 7)]
    public Sybase.PowerBuilder.PBBoundedLongArray il_dwork_secs = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 7));

    /// <summary>
    /// il_day_tot uses the same 1 to 7 bounds as il_dwork_secs, so one index in that range
    /// addresses a slot in each.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_day_tot", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong), 1, 7)]
    public Sybase.PowerBuilder.PBBoundedLongArray il_day_tot = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 7));

    /// <summary>
    /// il_day_cnt has the same seven slots, 1 through 7, as the other PBLong arrays.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_day_cnt", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong), 1, 7)]
    public Sybase.PowerBuilder.PBBoundedLongArray il_day_cnt = new Sybase.PowerBuilder.PBBoundedLongArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 7));

    /// <summary>
    /// ii_pos_no is a PBInt rather than a PBLong like the other numeric fields, so it holds a
    /// narrower integer type.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_pos_no", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBInt ii_pos_no = Sybase.PowerBuilder.PBInt.DefaultValue;

    /// <summary>
    /// istr_day_desc is a string array with the same 1 to 7 bounds, so an index valid for the
    /// PBLong arrays is also valid here.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_day_desc", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBString), 1, 7)]
    public Sybase.PowerBuilder.PBBoundedStringArray istr_day_desc = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 7));

    /// <summary>
    /// istr_service, istr_request and istr_function are separate scalar strings, each starting at
    /// PBString.DefaultValue.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_service", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_service = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_request", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_request = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_function", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_function = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// istr_cal_code is a scalar string, registered like the others and starting at
    /// PBString.DefaultValue.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_cal_code", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_cal_code = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// istr_inc_sat, istr_inc_sun, istr_inc_hol and istr_inc_shol are four independent strings
    /// rather than one array, each starting at PBString.DefaultValue.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_sat", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_inc_sat = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_sun", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_inc_sun = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_hol", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_inc_hol = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_inc_shol", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_inc_shol = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// istr_final starts at PBString.DefaultValue like the other scalar strings.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_final", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString istr_final = Sybase.PowerBuilder.PBString.DefaultValue;

    /// <summary>
    /// it_ftime holds PBTime values in the same 1 to 7 bounds as the PBLong arrays.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "it_ftime", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBTime), 1, 7)]
    public Sybase.PowerBuilder.PBBoundedTimeArray it_ftime = new Sybase.PowerBuilder.PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 7));

    /// <summary>
    /// it_ttime mirrors it_ftime: PBTime values, seven slots, indexes 1 through 7.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "it_ttime", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBTime), 1, 7)]
    public Sybase.PowerBuilder.PBBoundedTimeArray it_ttime = new Sybase.PowerBuilder.PBBoundedTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(1, 7));

    /// <summary>
    /// idt_assign, idt_due and idt_ocome are scalar PBDateTime fields, each starting at
    /// PBDateTime.DefaultValue.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "idt_assign", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBDateTime idt_assign = Sybase.PowerBuilder.PBDateTime.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "idt_due", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBDateTime idt_due = Sybase.PowerBuilder.PBDateTime.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "idt_ocome", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBDateTime idt_ocome = Sybase.PowerBuilder.PBDateTime.DefaultValue;

    /// <summary>
    /// Although prefixed gstr, gstr_dbms and gstr_t_actn are declared with
    /// VariableTypeKind.Instance, so each object of this class holds its own copy.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "gstr_dbms", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString gstr_dbms = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "gstr_t_actn", null, "u_rs_nvo_act_process", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public Sybase.PowerBuilder.PBString gstr_t_actn = Sybase.PowerBuilder.PBString.DefaultValue;

    [Sybase.PowerBuilder.PBEventAttribute("create")]
    public override void create()
    {
        // The base create runs first, so the base setup is complete before any constructor event
        // handler runs.
        base.create();
        // The constructor event is raised by name through TriggerEvent, so it runs only if a
        // handler for "constructor" exists.
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("constructor"));
    }

    [Sybase.PowerBuilder.PBEventAttribute("destroy")]
    public override void destroy()
    {
        // The destructor event is raised before the base destroy, so its handlers still see the
        // object before base teardown.
        this.TriggerEvent(new Sybase.PowerBuilder.PBString("destructor"));
        base.destroy();
    }

	public c__u_rs_nvo_act_process() : base()
	{
		// Initialization goes through _init, whose work is not part of this constructor's own
		// code.
		this._init();
	}

    public static explicit operator c__u_rs_nvo_act_process(Sybase.PowerBuilder.PBAny v)
    {
        // When the Any wraps an unbounded Any array, the object is rebuilt from that array instead
        // of being cast directly.
        if (v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray)
        {
			Sybase.PowerBuilder.PBUnboundedAnyArray pbArray = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value;
			// A fresh instance receives the array contents, so the source array is only read.
			c__u_rs_nvo_act_process tempStruct = new c__u_rs_nvo_act_process();
			// Only a result above zero counts as success: a result of 0 or any negative value
			// falls through to return null, so callers must check for null.
			if (tempStruct.FromUnboundedAnyArray(pbArray) > 0)
			{
				return tempStruct;
			}
			return null;
        }
		// Any other wrapped value is cast directly: a wrapped instance of this class comes back as
		// is, a null value yields null, and a value of an unrelated type throws
		// InvalidCastException.
		return (c__u_rs_nvo_act_process)v.Value;
    }
}
