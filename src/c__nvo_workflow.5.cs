[Sybase.PowerBuilder.PBGroupAttribute("nvo_workflow", (Sybase.PowerBuilder.PBGroupType)2, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__nvo_workflow : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Order numbers searched by uo_get_parent_key. The array is 1-based and unbounded, and its
	/// current upper bound is the search range.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(Sybase.PowerBuilder.PBLong))]
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "il_j_ord_no", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBUnboundedLongArray il_j_ord_no;
	/// <summary>
	/// Each ii_* triple holds the red, green and blue parts (suffix r, g, b) of one in-tray colour.
	/// They are filled only by uo_get_colours and keep their defaults until it runs.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_oatr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_oatr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_oatg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_oatg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_oatb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_oatb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_catr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_catr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_catg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_catg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_catb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_catb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_datr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_datr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_datg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_datg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_datb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_datb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_eatr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_eatr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_eatg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_eatg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_eatb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_eatb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_satr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_satr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_satg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_satg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_satb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_satb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_ortr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_ortr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_ortg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_ortg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_ortb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_ortb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_crtr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_crtr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_crtg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_crtg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_crtb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_crtb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_drtr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_drtr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_drtg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_drtg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_drtb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_drtb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_ertr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_ertr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_ertg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_ertg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_ertb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_ertb;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_srtr", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_srtr;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_srtg", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_srtg;
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "ii_srtb", null, "nvo_workflow",null,null , Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBInt ii_srtb;
	/// <summary>
	/// JSON text built up on the instance; uo_insert_json_foot appends the closing characters to
	/// it.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance, "istr_json", null, "nvo_workflow", null, null, Sybase.PowerBuilder.PBModifier.Public, "")]
	public Sybase.PowerBuilder.PBString istr_json;


	/// <summary>
	/// Returns the 1-based position of the first element of il_j_ord_no equal to a_after_pos, or 0
	/// when there is no match. For example, with {40, 17, 40}, a value of 40 gives 1 and 99 gives
	/// 0.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_get_parent_key", Sybase.PowerBuilder.PBModifier.Public, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual Sybase.PowerBuilder.PBLong uo_get_parent_key(Sybase.PowerBuilder.PBLong a_after_pos)
	{
		Sybase.PowerBuilder.PBLong ll_i=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_ret=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_count=Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_parent_key=Sybase.PowerBuilder.PBLong.DefaultValue;

		// Zero is treated as "no key" and returns 0 without scanning, so a 0 stored in the array
		// can never be matched.
		if ((bool) (a_after_pos == (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(0))))
		{
			return (Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		}
		ll_i=(Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		ll_ret=(Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0));
		// UpperBound of an empty array is 0, so the loop does not run and 0 is returned.
		ll_count=Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)il_j_ord_no);
		
		for (ll_i =(Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)); (bool)(ll_i <= ll_count); ll_i += (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)))
		{
			ll_parent_key=(Sybase.PowerBuilder.PBLong)((object)((Sybase.PowerBuilder.PBArray)il_j_ord_no)[ll_i]);
			if ((bool) (ll_parent_key == a_after_pos))
			{
				ll_ret=(Sybase.PowerBuilder.PBLong)(ll_i);
				// Stopping at the first hit means that when order numbers repeat, the earliest
				// position always wins.
				break ;
			}
		}

		return ll_ret;
	}


	/// <summary>
	/// Appends "] }", which closes an array and then the object around it. It is meant to be called
	/// once, after the last array element has been added to istr_json. Calling it twice appends the
	/// characters twice.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_insert_json_foot", Sybase.PowerBuilder.PBModifier.Public, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void uo_insert_json_foot()
	{

		istr_json += (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("] }"));
	}


	/// <summary>
	/// Reads the in-tray colours from the "Site Colour" section into the ii_* triples: five action
	/// keys (open, close, overdue, escalated, suspended) and then the same five for requests. Each
	/// entry is expected as three three-digit fields at fixed offsets, e.g. "255,128,000", which
	/// gives 255, 128 and 0.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_get_colours", Sybase.PowerBuilder.PBModifier.Public, (Sybase.PowerBuilder.PBFunctionType)4)]
	public virtual void uo_get_colours()
	{
		Sybase.PowerBuilder.PBString ls_colour=Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_section=Sybase.PowerBuilder.PBString.DefaultValue;
		ls_section=(Sybase.PowerBuilder.PBString)(new Sybase.PowerBuilder.PBString("Site Colour"));
		// The third argument is ls_colour itself, so each lookup after the first receives the
		// string read for the key before it. Reordering or skipping a lookup changes what each
		// later call is given.
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayActOpen")), ls_colour));
		// Positions 1, 5 and 9 with length 3 assume exactly one separator character between
		// fields. A value like "255,0,0" puts the wrong characters in the green and blue slices.
		ii_oatr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_oatg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		// PowerBuilder's Integer() returns 0 for text that is not a number. A slice past the end
		// of a short value is empty, so a short, blank or malformed entry yields 0 for that
		// component rather than an error.
		ii_oatb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayActClose")), ls_colour));
		ii_catr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_catg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_catb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayActODue")), ls_colour));
		ii_datr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_datg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_datb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayActEsc")), ls_colour));
		ii_eatr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_eatg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_eatb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayActSusp")), ls_colour));
		ii_satr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_satg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_satb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		// The request colours follow the same layout and the same chaining of ls_colour as the
		// action colours above.
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayReqOpen")), ls_colour));
		ii_ortr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_ortg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_ortb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayReqClose")), ls_colour));
		ii_crtr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_crtg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_crtb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayReqODue")), ls_colour));
		ii_drtr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_drtg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_drtb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayReqEsc")), ls_colour));
		ii_ertr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_ertg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_ertb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ls_colour=(Sybase.PowerBuilder.PBString)(c__f_rs_get_ini_value.f_rs_get_ini_value(ls_section, (Sybase.PowerBuilder.PBString) (new Sybase.PowerBuilder.PBString("IntrayReqSusp")), ls_colour));
		ii_srtr=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(1)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_srtg=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(5)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
		ii_srtb=(Sybase.PowerBuilder.PBInt)(Sybase.PowerBuilder.PBSystemFunctions.Integer((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_colour, (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(9)), (Sybase.PowerBuilder.PBLong) (new Sybase.PowerBuilder.PBInt(3))))));
	}
}
